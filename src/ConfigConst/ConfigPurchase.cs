/*
 * Purchase catalogue asset. When it is enabled it becomes the shared Instance and builds the
 * purchase lookup from items and carrierItems.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ConfigConst
{
    public class ConfigPurchase : ScriptableObject
    {
        public static ConfigPurchase Instance;

        [System.Serializable]
        public class Item
        {
            public int purchaseIndex;
            public int iap;
            public BaseItem item;
            public string name, icon, desc, onsale;
            public ShopType shop;
            public ShopItem.SubType subType;
            public PurchaseShowType showType;
        }

        public List<Item> items;
        public List<Item> carrierItems;
        /// <summary>
        /// Rebuilt on each OnEnable; ExpendMgr resolves purchase indices through it.
        /// </summary>
        internal PurchaseDataFactory purchases;

        void OnEnable()
        {
            Instance = this;
            purchases = new PurchaseDataFactory(items, carrierItems);
        }
    }
}
