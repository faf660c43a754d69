/*
 * Builds two lookup tables of purchase data keyed by purchase index, a base one and an additional
 * one, and answers lookups from them. When the active IAP SDK is Telcom_Blend, the additional
 * table is checked first, falling back to the base table.
 */
using UnityEngine;
using System.Collections.Generic;
using Fantasy;
using ConfigConst;

class PurchaseDataFactory
{
    Dictionary<int, PurchaseData> __dict;
    Dictionary<int, PurchaseData> __dict_add;

    public PurchaseDataFactory(System.Collections.Generic.List<ConfigPurchase.Item> list,  List<ConfigPurchase.Item> listAdd)
    {
        init(list, listAdd);
    }

    public void init(List<ConfigPurchase.Item> list, List<ConfigPurchase.Item> list_add)
    {
        __dict = new Dictionary<int, PurchaseData>();
        for (int i = 0; i < list.Count; ++i)
        {
            PurchaseData item = PurchaseData.Create(list[i]);
            // When two items share an index, the later one overwrites the earlier.
            __dict[item.purchaseIndex] = item;
        }

        __dict_add = new Dictionary<int, PurchaseData>();
        for (int i = 0; i < list_add.Count; ++i)
        {
            PurchaseData item = PurchaseData.Create(list_add[i]);
            __dict_add[item.purchaseIndex] = item;
        }
    }
    public PurchaseData GetPurchaseData(int purchaseIndex)
    {
        PurchaseData val = null;
        if (iapAPI.Instance.mValidIAP == IAPSDK.Telcom_Blend)
        {
            if (__dict_add.TryGetValue(purchaseIndex, out val))
            {
                return val;
            }
        }
        if (__dict.TryGetValue(purchaseIndex, out val))
        {
            return val;
        }
        // Null means neither table holds this index.
        return null;
    }
}
