/*
 * IAP price table asset; enabling it makes it the shared Instance, which IAPMgr searches by id.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConfigIAP : ScriptableObject
{
    public static ConfigIAP Instance;

    [System.Serializable]
    public class Item
    {
        public int id;
        public float price;
    }

    public List<Item> items;

    void OnEnable()
    {
        Instance = this;
    }
}
