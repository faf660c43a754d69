/*
 * Single instance that handles a prop purchase: it looks up the purchase, pays through the IAP
 * API, expands an item list into its items, adds each prop to PropManager, and reports the items
 * through the callback.
 */
using System.Collections.Generic;
using ConfigConst;
using Fantasy;

public class ShopPurchaseMgr
{
    public static readonly ShopPurchaseMgr Instance = new ShopPurchaseMgr();

    // Pays for the purchase and credits what it holds; silent skips the success tip.
    public void BuyProp(int purchaseIndex, System.Action<bool, List<BaseItem>> cb, bool silent)
    {
        PurchaseData purchase = ConfigPurchase.Instance.purchases.GetPurchaseData(purchaseIndex);
        // A missing purchase, a missing price or a failed payment ends here with cb(false, null),
        // and nothing is credited.
        if (purchase == null || purchase.price == null || !iapAPI.Instance.pay(purchase.price.val))
        {
            cb(false, null);
            return;
        }
        List<BaseItem> bought = new List<BaseItem>();
        // An item-list entry is replaced by the items of its list; for example, a list of two
        // props credits both of them.
        if (ItemTypeTools.isItemList(purchase.item.type))
        {
            bought.AddRange(ItemListMgr.Instance.GetItemArray(purchase.item.id).itemArr);
        }
        else
        {
            bought.Add(purchase.item);
        }
        foreach (BaseItem item in bought)
        {
            // Non-prop items still go into the reported list but are not credited here.
            if (ItemTypeTools.isProp(item.type))
            {
                PropManager.Instance.AddProp(item.id, item.num);
            }
        }
        if (!silent)
        {
            // The success event carries the same list the callback gets.
            GlobalDispatcher.dispatchEvent("Event_BuyItemSuccess", Events.create(bought));
        }
        cb(true, bought);
    }
}
