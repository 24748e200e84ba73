/*
 * Connects the shop to in-app billing through OpenIAB. Start keeps a single persistent instance,
 * subscribes handlers to the OpenIABEventManager events, maps eight SKUs for the Google store and
 * initializes billing. Purchase starts a store purchase by SKU. When the success event arrives,
 * the purchase is consumed, gold matching the SKU is added to the Player, and any registered shop
 * listener is notified. All other events are only logged.
 */
using UnityEngine;
using listener;
using OnePF;
using System.Collections.Generic;

public class PurchaseInappHandler : MonoBehaviour {

	/// <summary>
	/// Cached instance, filled lazily by the Instance getter through a scene search and also
	/// claimed in Start.
	/// </summary>
	private static PurchaseInappHandler mInstance = null;
	private float timecallshowinter = 0f;
	private shopcoinsListener shoplistener;
    private Player playerData;
	public void setShopcoinListner(shopcoinsListener shop){
		this.shoplistener = shop;
	}

	public static PurchaseInappHandler Instance{
		get{
			// Returns the cached instance, or the first one found in the scene. This is null while
			// no instance exists.
			if(null == mInstance){
				mInstance = (PurchaseInappHandler)GameObject.FindObjectOfType(typeof(PurchaseInappHandler));
			}
			return mInstance;
		}
	}

	void Start () {
	    // When an instance is already cached, this copy is destroyed. Otherwise this one is kept
	    // across scene loads.
	    if (mInstance) {
			Destroy (this.gameObject);
		} else {
			mInstance = this;
			DontDestroyOnLoad (this.gameObject);
		}

        // Purchased gold is added to this Player. If no Player exists in the scene, this line
        // throws.
        playerData = FindObjectOfType<Player>().GetComponent<Player>();
        
        // Subscribing before InitBilling lets the handlers receive the events that initialization
        // raises.
        OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
        
		// Each SKU keeps the same name in the Google store. Only these eight SKUs are granted gold
		// in successpurchase.
		OpenIAB.mapSku ("stickmanheroes_warriors3_099", OpenIAB_Android.STORE_GOOGLE, "stickmanheroes_warriors3_099");
		OpenIAB.mapSku ("stickmanheroes_warriors3_299", OpenIAB_Android.STORE_GOOGLE, "stickmanheroes_warriors3_299");
		OpenIAB.mapSku ("stickmanheroes_warriors3_599", OpenIAB_Android.STORE_GOOGLE, "stickmanheroes_warriors3_599");
		OpenIAB.mapSku ("stickmanheroes_warriors3_999", OpenIAB_Android.STORE_GOOGLE, "stickmanheroes_warriors3_999");
		OpenIAB.mapSku ("stickmanheroes_warriors3_2999", OpenIAB_Android.STORE_GOOGLE, "stickmanheroes_warriors3_2999");
		OpenIAB.mapSku ("stickmanheroes_warriors3_4999", OpenIAB_Android.STORE_GOOGLE, "stickmanheroes_warriors3_4999");
		OpenIAB.mapSku ("stickmanheroes_warriors3_7999", OpenIAB_Android.STORE_GOOGLE, "stickmanheroes_warriors3_7999");
		OpenIAB.mapSku ("stickmanheroes_warriors3_9999", OpenIAB_Android.STORE_GOOGLE, "stickmanheroes_warriors3_9999");

        InitBilling();
	}
    public void InitBilling()
    {
        string googlePublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
        // Restricts OpenIAB to the Google store alone, with a 10-second store discovery timeout
        // and a 20-second inventory timeout. The inventory check itself is turned off.
        Options opt = new Options();
        opt.checkInventoryTimeoutMs = 20000;
        opt.discoveryTimeoutMs = 10000;
        opt.checkInventory = false;
        opt.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
        opt.prefferedStoreNames = new[] { OpenIAB_Android.STORE_GOOGLE };
        opt.availableStoreNames = new[] { OpenIAB_Android.STORE_GOOGLE };
        opt.storeKeys = new Dictionary<string, string>{ { OpenIAB_Android.STORE_GOOGLE, googlePublicKey } };
        opt.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
        OpenIAB.init (opt);
    }
	/// <summary>
	/// Only starts the purchase. Gold arrives later, through purchaseSucceededEvent.
	/// </summary>
	public void Purchase(string namesku){
		OpenIAB.purchaseProduct (namesku);
	}
	/// <summary>
	/// Adds gold by SKU; for example, the _299 SKU adds 11000 to playerData.gold. An unknown SKU
	/// adds nothing but still notifies the listener.
	/// </summary>
	private void successpurchase(string Sku){
            switch (Sku){
            case "stickmanheroes_warriors3_099":
                playerData.gold += 3500;
                break;
            case "stickmanheroes_warriors3_299":
                playerData.gold += 11000;
                break;
            case "stickmanheroes_warriors3_599":
                playerData.gold += 25000;
                break;
            case "stickmanheroes_warriors3_999":
                playerData.gold += 40000;
                break;
            case "stickmanheroes_warriors3_2999":
                playerData.gold += 130000;
                break;
            case "stickmanheroes_warriors3_4999":
                playerData.gold += 220000;
                break;
            case "stickmanheroes_warriors3_7999":
                playerData.gold += 360000;
                break;
            case "stickmanheroes_warriors3_9999":
                playerData.gold += 450000;
                break;        
            default:
                break;
            }
		if (shoplistener != null) {
			shoplistener.onSuccessPurchase ();
		}
	}

    void billingSupportedEvent()
    {
        Debug.Log("billingSupportedEvent");
    }

    void billingNotSupportedEvent(string error)
    {
        Debug.Log("billingNotSupportedEvent: " + error);
    }

    void queryInventorySucceededEvent(Inventory inventory)
    {
        Debug.Log("queryInventorySucceededEvent: " + inventory);
    }


    void queryInventoryFailedEvent(string error)
    {
        Debug.Log("queryInventoryFailedEvent: " + error);
    }

    void purchaseSucceededEvent(Purchase purchase) {
		Debug.Log("purchaseSucceededEvent: " + purchase);
		// Consuming lets the store sell the same SKU again. Gold is granted right away, without
		// waiting for consumePurchaseSucceededEvent.
		OpenIAB.consumeProduct(purchase);
		successpurchase (purchase.Sku);
	}

	void purchaseFailedEvent(int errorCode, string errorMessage) {
		Debug.Log("purchaseFailedEvent: " + errorMessage);
	}

	void consumePurchaseSucceededEvent(Purchase purchase) {
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
	}

	void consumePurchaseFailedEvent(string error) {
		Debug.Log("consumePurchaseFailedEvent: " + error);
	}
}
