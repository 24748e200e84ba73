using UnityEngine;
using listener;

public class addmorecoin : MonoBehaviour, shopcoinsListener {

	// Use this for initialization
	void Start () {
		PurchaseInappHandler.Instance.setShopcoinListner(this);
	}

	/// <summary>
	/// A coin pack's button: the pack object is named by its SKU.
	/// </summary>
	public void buycoin(GameObject pack){
		PurchaseInappHandler.Instance.Purchase(pack.name);
	}

	public void onSuccessPurchase(){
		FindObjectOfType<Player>().SavePlayerData();
	}

	/// <summary>
	/// Deactivates this object, so it stays hidden until something reactivates it.
	/// </summary>
	public void callvisible(){
		this.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
