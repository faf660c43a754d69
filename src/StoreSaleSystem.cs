/*
 * Sale config asset that finds the sale currently running for a purchase, using local time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StoreSaleSystem : ScriptableObject
{
    public static StoreSaleSystem Instance;

    public List<StoreSaleItem> sales;

    void OnEnable()
    {
        Instance = this;
    }

    public StoreSaleItem GetSaleInfo(int purchaseIndex)
    {
        DateTime now = DateTime.Now;
        // A sale runs from start, inclusive, to end, exclusive; when sales overlap, the first
        // matching entry in the list wins.
        return sales.Find(sale => sale.purchaseIndex == purchaseIndex && sale.start <= now && now < sale.end);
    }

    public bool IsValidOnSale(int purchaseIndex)
    {
        return GetSaleInfo(purchaseIndex) != null;
    }

    public TimeSpan LeftTime(int purchaseIndex)
    {
        StoreSaleItem sale = GetSaleInfo(purchaseIndex);
        // For example, with the sale ending at 18:00 and the time now 16:30, the result is 1h30m;
        // with no sale it is zero.
        return sale != null ? sale.end - DateTime.Now : TimeSpan.Zero;
    }
}
