/*
 * Handles store purchase callbacks. A success whose transactionId is already in
 * TempRunInfo.shopBuy only ends the loading state. A new success is recorded, reported as true for
 * its product, and ends loading. Failure and cancel report false, keyed by transactionId.
 */
using UnityEngine;

public class jichengPlugIn : StoreKitEventListener
{
    protected override void purchaseSuccessful(string transactionId, string productIdentifier, string receipt, int quantity)
    {
        for (int i = 0; i < TempRunInfo.shopBuy.Count; i++)
        {
            ShopBuyMony shopbuymony = TempRunInfo.shopBuy[i];

            if (shopbuymony.transactionId == transactionId)
            {
                TempRunInfo.RmbLaoding(false);
                return;
            }
        }

        TempRunInfo.UpdatePlayShopBuyMony(transactionId, productIdentifier, quantity.ToString());
        TempRunInfo.ReceivRetrun(productIdentifier,true);
        TempRunInfo.RmbLaoding(false);
    }

	protected override void purchaseFailed(string transactionId, string error)
    {
        TempRunInfo.ReceivRetrun(transactionId, false);
        TempRunInfo.RmbLaoding(false);
    }
	protected override void purchaseCancelled(string transactionId, string error)
	{
        TempRunInfo.ReceivRetrun(transactionId, false);
        TempRunInfo.RmbLaoding(false);
    }
}
