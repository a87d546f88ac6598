/*
 * Sells five products, p1 to p5, through OpenIAB and applies each product's reward to the game
 * state. Awake hooks up the event handlers, and then Start maps the SKUs for Google Play and iOS
 * and calls init. When billing is reported as supported, an inventory query runs and every owned
 * purchase is consumed. Products are consumed after use, so each can be bought again.
 */
using UnityEngine;
using OnePF;

public class Billing : MonoBehaviour
{
	public static Billing Instance;

	public Billing() {
		
	}

	public void Buy(int option)
	{
		// The option number is joined to "p", so 1 to 5 match the mapped SKUs and other numbers
		// ask for SKUs that were never mapped.
		OpenIAB.purchaseProduct ("p"+option, string.Empty);
	}

	void Awake () {
		// Listen to all events
		OpenIABEventManager.billingSupportedEvent += OnBillingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += OnBillingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += OnQueryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += OnQueryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += OnPurchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += OnConsumeSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += OnConsumeFailedEvent;
	}

	void Start () {
		Instance = this;
		
		OpenIAB.mapSku("p1", OpenIAB_Android.STORE_GOOGLE, "p1");
		OpenIAB.mapSku("p2", OpenIAB_Android.STORE_GOOGLE, "p2");
		OpenIAB.mapSku("p3", OpenIAB_Android.STORE_GOOGLE, "p3");
		OpenIAB.mapSku("p4", OpenIAB_Android.STORE_GOOGLE, "p4");
		OpenIAB.mapSku("p5", OpenIAB_Android.STORE_GOOGLE, "p5");
		
		OpenIAB.mapSku("p1", OpenIAB_iOS.STORE, "p1");
		OpenIAB.mapSku("p2", OpenIAB_iOS.STORE, "p2");
		OpenIAB.mapSku("p3", OpenIAB_iOS.STORE, "p3");
		OpenIAB.mapSku("p4", OpenIAB_iOS.STORE, "p4");
		OpenIAB.mapSku("p5", OpenIAB_iOS.STORE, "p5");

		Options o = new Options();
		o.storeKeys.Add(OpenIAB_Android.STORE_GOOGLE, "YOUR_GOOGLE_PLAY_PUBLIC_KEY");
		OpenIAB.init(o);
	}

	private void OnBillingSupportedEvent() {
		OpenIAB.queryInventory();
	}

	
	private void OnBillingNotSupportedEvent(string error) {
	}

	
	private void OnQueryInventorySucceededEvent(Inventory inventory) {
		// Consumes what is left over without granting any reward, so a purchase that was not
		// consumed earlier is cleared here.
		var allPurchases = inventory.GetAllPurchases();
		for(var i = 0; i < allPurchases.Count; i++) {
			OpenIAB.consumeProduct(allPurchases[i]);
		}
	}

	
	private void OnQueryInventoryFailedEvent(string error) {
	}

	
	private void OnPurchaseSucceededEvent(Purchase purchase) {
		string descr = string.Empty;
		// Every successful purchase removes ads, even one with an unknown SKU.
		GameData.data.NoAdsUnlocked = true;
		if (purchase.Sku == "p1"){
			ScorScript.Instance.addMoney(10000000000L,false);
			descr = "2";
		}			
		else
		if (purchase.Sku == "p2"){
			GameData.data.muscle_per_swipe = 1000000000L;
			descr = "5";
		}			
		else
		if (purchase.Sku == "p3"){
			ScorScript.Instance.AddMuscles(500000000000L,false,false);
			descr = "8";
		}			
		else
		if (purchase.Sku == "p4"){
			// p4 and p5 multiply the current factor, so buying twice gives 100 times the starting
			// factor.
			GameData.data.muscleFactor*=10;
			descr = "11";
		}			
		else
		if (purchase.Sku == "p5"){
			GameData.data.moneyFactor*=10;
			descr = "15";
		}

		GameData.Save();
		// Consuming the product lets the same SKU be bought again, and OnConsumeSucceededEvent
		// does nothing more.
		OpenIAB.consumeProduct (purchase);
	}
	
	private void OnPurchaseFailedEvent(int errorCode, string error) {
	}

	
	private void OnConsumeSucceededEvent(Purchase purchase) {
	}

	
	private void OnConsumeFailedEvent(string error) {
	}
}
