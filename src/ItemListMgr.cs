/*
 * Asset of item lists; enabling it makes it the shared Instance. GetItemArray returns the first
 * list with that index, or null.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemListMgr : ScriptableObject
{
    public static ItemListMgr Instance;

    public List<ItemArray> lists;

    void OnEnable()
    {
        Instance = this;
    }

    public ItemArray GetItemArray(int giftIndex)
    {
        return lists.Find(list => list.index == giftIndex);
    }
}
