/*
 * Runs a one-item Google Play in-app purchase that sets the no-ads flag. Launch clears the status
 * and initializes billing. When billing is supported, the item's inventory is queried: a purchased
 * entry is applied, and otherwise a purchase flow starts. A successful purchase is applied the
 * same way, by writing PlayerPrefs, setting Config.NOADS and raising haveToRestart. Msg holds a
 * short status text, and handlers are attached only while the component is enabled.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using System.Collections.Generic;

public class Iap : MonoBehaviour
{
	private string publicKey = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";

	/// <summary>
	/// Product id that is queried and bought, and also the PlayerPrefs key set to 1 once the
	/// purchase is confirmed.
	/// </summary>
	private string skuItem = "mission1";
	public bool haveToRestart;
	public string Msg = string.Empty;
	
	public void Launch ()
	{
		Msg = string.Empty;
		haveToRestart = false;
		GoogleIAB.init (publicKey);
	}
	
	private void OnEnable ()
	{
		// Each subscription here is paired with a removal in OnDisable, so the static events keep
		// no handler of a disabled component.
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
	}
	
	private void OnDisable ()
	{
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
	}

	private void billingSupportedEvent ()
	{
		iapRestore ();
	}
	
	private void billingNotSupportedEvent (string error)
	{
		Msg = "Billing not supported";
	}
	
	private void queryInventorySucceededEvent (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		bool found = false;
		// Only a Purchased entry for the item counts. Cancelled or refunded entries, or an empty
		// list, leave found false and start a new purchase. If several purchased entries match,
		// setAchat runs again with the same result.
		for (int i=0; i < purchases.Count; i++) {
			if (purchases [i].productId	== skuItem && purchases [i].purchaseState == GooglePurchase.GooglePurchaseState.Purchased) {
				found = true;
				setAchat ();
			} else if (purchases [i].productId	== skuItem && purchases [i].purchaseState == GooglePurchase.GooglePurchaseState.Cancelled) {
			} else if (purchases [i].productId	== skuItem && purchases [i].purchaseState == GooglePurchase.GooglePurchaseState.Refunded) {
			
			}
		}
		if (!found) {
			iapBuy ();
		}
	}
	
	private void queryInventoryFailedEvent (string error)
	{
		Msg = "Connection Failed...";
		if (Config.DEBUG)
			Utils.Log (error);

	}
	
	private void purchaseSucceededEvent (GooglePurchase purchase)
	{
		if (purchase.productId == skuItem) {
			setAchat ();
		}
	}
	
	private void purchaseFailedEvent (string error)
	{
		Msg = "Purchase Failed...";
		if (Config.DEBUG)
			Utils.Log (error);
	}
	
	private void consumePurchaseSucceededEvent (GooglePurchase purchase)
	{
		if (Config.DEBUG)
			Utils.Log ("consumePurchaseSucceededEvent: " + purchase);
	}

	private void iapBuy ()
	{
		GoogleIAB.purchaseProduct (skuItem);
	}

	private void iapRestore ()
	{
		string[] skus = new string[]{skuItem};
		GoogleIAB.queryInventory (skus);
	}

	private void Update ()
	{
		
	}
	
	/// <summary>
	/// Repeatable: each call writes the same key, flag and message.
	/// </summary>
	private void setAchat ()
	{
		if (Config.DEBUG)
			Utils.Log ("Purchase OK");
		
		Msg = "Thank you very much !";

		PlayerPrefs.SetInt (skuItem, 1);		
		Config.NOADS = true;
		haveToRestart = true;

	}
}
