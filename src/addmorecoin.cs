using UnityEngine;

public class addmorecoin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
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
