// Stand-in for the OpenIAB store SDK: only the members the game calls. It answers unpaid: billing
// is supported, the inventory holds no purchase, and every purchase fails.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public static class OpenIAB_iOS
	{
		public const string STORE = "appstore";
	}

	public class Options
	{
		public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
	}

	public class Purchase
	{
		public string Sku { get; set; }
	}

	public class Inventory
	{
		readonly List<Purchase> purchases = new List<Purchase>();

		public List<Purchase> GetAllPurchases() { return purchases; }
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

		internal static void BillingSupported() { billingSupportedEvent?.Invoke(); }

		internal static void QuerySucceeded(Inventory inventory) { queryInventorySucceededEvent?.Invoke(inventory); }

		internal static void PurchaseFailed(int code, string error) { purchaseFailedEvent?.Invoke(code, error); }

		internal static void ConsumeSucceeded(Purchase purchase) { consumePurchaseSucceededEvent?.Invoke(purchase); }
	}

	public static class OpenIAB
	{
		/// <summary>
		/// The mapping is dropped here, while the real OpenIAB keeps it so that one SKU can have
		/// another name in each store.
		/// </summary>
		public static void mapSku(string sku, string storeName, string storeSku) { }

		/// <summary>
		/// Here the event fires before init returns; the real SDK reports billing support later,
		/// once the store answers.
		/// </summary>
		public static void init(Options options) { OpenIABEventManager.BillingSupported(); }

		public static void queryInventory() { OpenIABEventManager.QuerySucceeded(new Inventory()); }

		public static void purchaseProduct(string sku, string developerPayload)
		{
			Debug.Log("Store: purchase of " + sku + " refused");
			OpenIABEventManager.PurchaseFailed(-1, "the store stand-in sells nothing");
		}

		public static void consumeProduct(Purchase purchase) { OpenIABEventManager.ConsumeSucceeded(purchase); }
	}
}
