/*
 * Store list that builds one item for each configured purchase of the chosen shop and sub-type,
 * clones it from the template matching the purchase's show type, then stacks the items top down by
 * height.
 */
using System.Collections.Generic;
using ConfigConst;
using UnityEngine;

public class UIStoreContent : MonoBehaviour, IRePos
{
    // One hidden item template per show type.
    [SerializeField] private UIStoreItemStyle[] styles;
    List<UIStoreItemHeigh> mItems = new List<UIStoreItemHeigh>();

    public void SetParam(ShopType type, ShopItem.SubType subType)
    {
        foreach (ConfigPurchase.Item config in ConfigPurchase.Instance.items)
        {
            // For example, SubType.All keeps every item of the shop, while Wechat keeps only items
            // marked Wechat.
            if (config.shop != type || (subType != ShopItem.SubType.All && config.subType != subType))
            {
                continue;
            }
            PurchaseData purchase = ConfigPurchase.Instance.purchases.GetPurchaseData(config.purchaseIndex);
            // Needs a style for every show type in use; with no match, Find yields null.
            UIStoreItem template = System.Array.Find(styles, style => style.type == purchase.showType).item;
            UIStoreItem item = CommonFunctions.CreateGO(template);
            // The clone goes under the template's parent, beside the hidden template.
            CommonFunctions.ResetTransform(item.transform, template.transform.parent);
            // The last argument tells the item whether a sale for it is running right now.
            item.SetParam(purchase, this, StoreSaleSystem.Instance.IsValidOnSale(purchase.purchaseIndex));
            UIStoreItemHeigh entry = item;
            entry.SetItemActive(true);
            mItems.Add(entry);
        }
        // Lays out all items once they are built.
        RePos(null);
    }

    // Stacks the items downwards, each as high as it now is.
    public void RePos(UIStoreItemHeigh item)
    {
        Vector3 pos = Vector3.zero;
        foreach (UIStoreItemHeigh entry in mItems)
        {
            entry.SetPosition(pos);
            // With heights 100 and 80, items land at y 0 and -100, and the next would go at -180.
            pos.y -= entry.Heigh;
        }
    }
}
