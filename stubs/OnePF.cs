// Stand-in for the OpenIAB in-app billing plug-in (namespace OnePF). No store is reachable here: it
// answers unpaid, always. Every purchase raises purchaseFailedEvent; nothing switches it to paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public enum OptionsVerifyMode
	{
		VERIFY_EVERYTHING
	}

	public enum SearchStrategy
	{
		INSTALLER_THEN_BEST_FIT
	}

	public class Options
	{
		public int checkInventoryTimeoutMs;
		public int discoveryTimeoutMs;
		public bool checkInventory;
		public OptionsVerifyMode verifyMode;
		public string[] prefferedStoreNames;
		public string[] availableStoreNames;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}

	public class Inventory { }

	public class Purchase
	{
		public string Sku { get; set; }
		public override string ToString() { return "Purchase " + Sku; }
	}

	public static class OpenIABEventManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<Inventory> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;
		public static event Action<Purchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
		internal static void PurchaseFailed(int code, string message) { if (purchaseFailedEvent != null) purchaseFailedEvent(code, message); }

		internal static void Restart()
		{
			billingSupportedEvent = null;
			billingNotSupportedEvent = null;
			queryInventorySucceededEvent = null;
			queryInventoryFailedEvent = null;
			purchaseSucceededEvent = null;
			purchaseFailedEvent = null;
			consumePurchaseSucceededEvent = null;
			consumePurchaseFailedEvent = null;
		}
	}

	public static class OpenIAB
	{
		/// <summary>
		/// mapSku does nothing in this stub, while OpenIAB records the mapping from the app's SKU
		/// to the store's own SKU.
		/// </summary>
		public static void mapSku(string sku, string storeName, string storeSku) { }

		public static void init(Options options)
		{
			EngineHost.Print("Billing: connected to " + string.Join(",", options.availableStoreNames));
			OpenIABEventManager.BillingSupported();
		}

		public static void purchaseProduct(string sku)
		{
			EngineHost.Print("Billing: purchase of " + sku + " asked; not paid");
			OpenIABEventManager.PurchaseFailed(1, "not paid");
		}

		/// <summary>
		/// Only a line is printed here, and no consume event is raised; OpenIAB reports the result
		/// through consumePurchaseSucceededEvent or consumePurchaseFailedEvent.
		/// </summary>
		public static void consumeProduct(Purchase purchase) { EngineHost.Print("Billing: consumed " + purchase.Sku); }
	}
}
