/*
 * Chooses a jewel purchase for a needed amount and buys it through the shop, passing only the
 * success flag to the callback.
 */
using ConfigConst;

public class ExpendMgr : Singleton<ExpendMgr>
{
    // The first purchase in the list that gives enough jewels, else the last one found.
    public PurchaseData GetMatchedIap(int[] payList, int needNum)
    {
        PurchaseData matched = null;
        foreach (int purchaseIndex in payList)
        {
            PurchaseData purchase = ConfigPurchase.Instance.purchases.GetPurchaseData(purchaseIndex);
            // Indices that resolve to no purchase are skipped.
            if (purchase == null)
            {
                continue;
            }
            matched = purchase;
            // Example: purchases of 10, 30 and 60 jewels with 25 needed pick 30; with 100 needed,
            // the loop ends on 60.
            if (purchase.item.num >= needNum)
            {
                break;
            }
        }
        return matched;
    }

    public void BuyJewelByNum(int num, System.Action<bool> cb)
    {
        PurchaseData purchase = GetMatchedIap(IAPStyle.getRevivePayList(), num);
        ShopPurchaseMgr.Instance.BuyProp(purchase.purchaseIndex, (success, list) => cb(success), false);
    }
}
