/*
 * Serializable sale window for one purchase index, with a description and start and end times.
 */
using System;

[Serializable]
public class StoreSaleItem
{
    public int purchaseIndex;
    public string desc;
    public DateTime start, end;
}
