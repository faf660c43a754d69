/*
 * Store entry view bound to a purchase record through SetParam, which keeps the purchase, a
 * repositioning callback and an on-sale flag. Refresh redraws price, buy buttons, icon, discount
 * label and background, then the section for the serialized show type: description, owned count,
 * gift contents or a box preview button. A click flips between compact and expanded layouts,
 * redraws and asks the IRePos callback to lay items out again, which reads the new height through
 * UIStoreItemHeigh. While on sale, Update counts down from the remaining time captured at the last
 * Refresh.
 */
using UnityEngine;
using Debugger = Engine.Utility.Log.Debugger;

/// <summary>
/// Pairs a purchase show type with the item template used for it.
/// </summary>
[System.Serializable]
public class UIStoreItemStyle
{
    public PurchaseShowType type;
    public UIStoreItem item;
}

public class UIStoreItem : UIDisplayBase, UIStoreItemHeigh
{
    [SerializeField]
    private PurchaseShowType type;
    [SerializeField]
    private UISprite icon;
    [SerializeField]
    private UILabel name;
    [SerializeField]
    private UILabel desc;
    [SerializeField]
    private UIPrice price;
    [SerializeField]
    private UIButton btnBuy;
    [SerializeField]
    private UIButton btnHasBuy;
    [SerializeField]
    private UILabel OnScale;
    [SerializeField]
    private UILabel leftTime;
    [SerializeField]
    private GameObject onSaleIcon;
    [SerializeField]
    private UIToggleBack back;
    [SerializeField]
    private UIPropNum num;
    [SerializeField]
    private UIShowItems showItems;
    [SerializeField]
    private UIShowGift showGift;

    /// <summary>
    /// Backgrounds for the four layouts: compact or expanded, each with and without a sale.
    /// </summary>
    [System.Serializable]
    public class UIToggleBack
    {
        public UISprite smallback;
        public UISprite bigBack;
        public UISprite saleSmallBack;
        public UISprite saleBigBack;
        public UIButton btn;
        /// <summary>
        /// Height of the compact or expanded background, which serves as the item's height for
        /// layout.
        /// </summary>
        public int GetHeigh(bool toggle)
        {
            return !toggle ? smallback.height : bigBack.height;
        }
        public void Refresh(bool toggle, bool sale)
        {
            // Each combination turns on one background; the two expanded ones are optional and
            // skipped when unassigned, and btn is shown only when expanded.
            smallback.gameObject.SetActive(!toggle && !sale);
            if (bigBack != null)
            {
                bigBack.gameObject.SetActive(toggle && !sale);
            }
            saleSmallBack.gameObject.SetActive(toggle ? false : sale);
            if (saleBigBack != null)
            {
                saleBigBack.gameObject.SetActive(toggle ? sale : false);
            }
            if(btn != null)
            {
                btn.gameObject.SetActive(toggle);
            }
        }
    }
    [System.Serializable]
    public class UIPropNum
    {
        public UILabel num;

        /// <summary>
        /// Shows how many of the prop the player owns, in the localized format.
        /// </summary>
        public void RefreshNum(int propIndex)
        {
            num.text = string.Format(Localization.Get("StoreWindow_num"), PropManager.Instance.getPropNum(propIndex));
        }
    }
    [System.Serializable]
    public class UIShowItems
    {
        public UIButton showBox;
        public void Refresh(bool toggle)
        {
            showBox.gameObject.SetActive(toggle);
        }

        /// <summary>
        /// Opens the box display dialog, passing whether the purchase is currently a valid sale.
        /// </summary>
        public void ShowItems(int purchaseIndex)
        {
            UIDlgMount.ShowDlg(UIDlgId.StoreBoxDisplay,Params.Factory.Create(StoreSaleSystem.Instance.IsValidOnSale(purchaseIndex)));
        }

    }
    [System.Serializable]
    public class UIShowGift
    {
        public UIDisplayProp_Num prefab;
        public UIWidget split;
        /// <summary>
        /// Layout step in pixels after an item and after a split.
        /// </summary>
        public int widgetWidth = 60;
        public int splitWidth = 20;
        /// <summary>
        /// Running x offset for the next copy, reset by each layout.
        /// </summary>
        private int offset;
        /// <summary>
        /// Copies made by the last layout, destroyed at the start of the next.
        /// </summary>
        private System.Collections.Generic.List<GameObject> copies = new System.Collections.Generic.List<GameObject>();
        
        public void Refresh(int giftIndex)
        {
            // Templates stay hidden; only copies are shown.
            prefab.gameObject.SetActive(false);
            split.gameObject.SetActive(false);
            ItemArray itemsArray = ItemListMgr.Instance.GetItemArray(giftIndex);
            if(itemsArray == null)
            {
                Debugger.LogError("error gift index : " + giftIndex);
                return;
            }
            if(itemsArray.itemArr == null || itemsArray.itemArr.Length == 0)
            {
                Debugger.LogError("error gift content for gift index : " + giftIndex);
                return;
            }
            CreatePrefabs(itemsArray.itemArr);
        }
        /// <summary>
        /// Lays out the gift contents left to right with a split widget between each pair; an empty
        /// list is rejected by Refresh before this point. The copies of an earlier refresh are removed
        /// first.
        /// </summary>
        void CreatePrefabs(BaseItem[] list)
        {
            foreach(GameObject copy in copies)
            {
                GameObject.Destroy(copy);
            }
            copies.Clear();
            offset = 0;
            CreatePrefab(list[0]);
            for(int i = 1;i < list.Length;i++)
            {
                CreateSplit();
                CreatePrefab(list[i]);
            }
        }
        void CreatePrefab(BaseItem item)
        {
            // Non-prop entries are skipped without advancing the offset.
            if (!ItemTypeTools.isProp(item.type))
            {
                return;
            }
            UIDisplayProp_Num prop = CommonFunctions.CreateGO(prefab);
            copies.Add(prop.gameObject);
            CommonFunctions.ResetTransform(prop.transform, prefab.transform.parent);
            // Each copy is placed at the template's position plus the running offset, so with
            // widgetWidth 60 and splitWidth 20 the item, split and second item sit at +0, +60 and +80.
            prop.transform.localPosition += prefab.transform.localPosition + Vector3.right * offset;
            offset += widgetWidth;
            prop.SetParam(item.id, item.num);
            prop.gameObject.SetActive(true);
        }
        void CreateSplit()
        {
            UIWidget widget = CommonFunctions.CreateGO(split);
            copies.Add(widget.gameObject);
            CommonFunctions.ResetTransform(widget.transform, split.transform.parent);
            widget.transform.localPosition += prefab.transform.localPosition + Vector3.right * offset;
            widget.gameObject.SetActive(true);
            // The split advances by splitWidth.
            offset += splitWidth;
        }
        
    }
    /// <summary>
    /// Set by SetParam; nothing is drawn while it is null.
    /// </summary>
    PurchaseData mPurchase;
    IRePos mRePos;
    bool mOnSale;
    bool mToggle;
    
    /// <summary>
    /// leftSpan is the sale's remaining seconds and mCreateTime the realtimeSinceStartup when it
    /// was read, so their sum is the sale end on that clock.
    /// </summary>
    float mCreateTime;
    float leftSpan;
    /// <summary>
    /// -1 can't equal a clamped time, so the first on-sale Update always writes the label.
    /// </summary>
    float _lastLeftTime = -1;

    int UIStoreItemHeigh.Heigh
    {
        get
        {
            return back.GetHeigh(mToggle);
        }
    }

   
    void UIStoreItemHeigh.SetPosition(Vector3 pos)
    {
        transform.localPosition = pos;
    }

    void UIStoreItemHeigh.SetItemActive(bool active)
    {
        gameObject.SetActive(active);
    }
    
    /// <summary>
    /// Init and OnShow draw only once a purchase has been set.
    /// </summary>
    protected override void Init()
    {
        if(mPurchase != null)
        {
            Refresh();
        }
    }
    protected override void OnShow()
    {
        if(mPurchase != null)
        {
            Refresh();
        }
    }
    public void SetParam(PurchaseData purchase, IRePos rPos, bool isOnSale)
    {
        mPurchase = purchase;
        mRePos = rPos;
        mOnSale = isOnSale;
        // Refreshes at once only when hasShown is set; otherwise Init or OnShow refresh once the item
        // is displayed.
        if (hasShown)
        {
            Refresh();
        }
    }
    /// <summary>
    /// Refresh comes before RePos so the backgrounds already match the new toggle when the layout
    /// reads the height.
    /// </summary>
    public void handleOnClick()
    {
        mToggle = !mToggle;
        Refresh();
        mRePos.RePos(this);
    }

    public void handleOnBuy()
    {
        // WeChatContent is set by UIStoreWindow's tab handlers, so a purchase from the WeChat tab
        // is marked for WeChat pay.
        if (UIStoreWindow.WeChatContent)
        {
            Global.Instance.useWechatPay = "WeChat";
        }
        else
        {
            Global.Instance.useWechatPay = "default";
        }
        if(mPurchase == null)
        {
            return;
        }
        // The item redraws after every purchase result, success or not, so the buy buttons reflect
        // ownership.
        ShopPurchaseMgr.Instance.BuyProp(mPurchase.purchaseIndex, (bool success, System.Collections.Generic.List<BaseItem> list) => 
        {
            Refresh();
        },false);
    }

    public void ShowItems()
    {
        showItems.ShowItems(mPurchase.purchaseIndex);
    }

    void Update()
    {
        if(!mOnSale)
        {
            return;
        }
        // Example: 3600 s left, read at 100 s, with now at 1900 s leaves 1800, shown as "0:30:00".
        float showTime = leftSpan + mCreateTime - Time.realtimeSinceStartup;
        if(showTime < 0)
        {
            showTime = 0;
        }
        // Once clamped to zero, the label is written once and then left alone.
        if(_lastLeftTime == showTime)
        {
            return;
        }
        _lastLeftTime = showTime;
        if(showTime <= 0)
        {
            leftTime.text = "0:00:00";
        }
        else
        {
            System.TimeSpan ts = System.TimeSpan.FromSeconds(showTime);
             // Hours are the total hours, so a sale of 1 day 2 hours shows as "26:00:00".
             leftTime.text = string.Format("{0}:{1:D2}:{2:D2}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);        
        }
    }
    void Refresh()
    {
        PurchaseData purchase = mPurchase;
        // A sale that is no longer valid clears mOnSale for good; only a new SetParam sets it
        // again.
        if(mOnSale && !StoreSaleSystem.Instance.IsValidOnSale(mPurchase.purchaseIndex))
        {
            mOnSale = false;
        }
        if(mOnSale)
        {
            // Snapshot for Update's countdown, taken again on each Refresh.
            leftSpan = (float)StoreSaleSystem.Instance.LeftTime(purchase.purchaseIndex).TotalSeconds;
            mCreateTime = Time.realtimeSinceStartup;
        }
        RefreshOnScale(purchase);
        price.setPrice(purchase.price);
        RefreshHasBuyBtn(purchase);
        name.text = purchase.Name;
        icon.spriteName = GetIconName(purchase);
        onSaleIcon.SetActive(mOnSale);
        leftTime.enabled = mOnSale;
        back.Refresh(mToggle, mOnSale);
        // Which section is filled depends on the serialized type.
        switch(type)
        {
            case PurchaseShowType.Normal:
                desc.text = GetDesc(purchase); 
                break;
            case PurchaseShowType.Prop:
                {
                    PropInfo prop = GetPropInfo(purchase);
                    // Without prop info the method stops here, leaving count and description as
                    // they were.
                    if(prop == null)
                    {
                        return;
                    }
                    num.RefreshNum(prop.PropIndex);
                    if(mToggle)
                    {
                        desc.enabled = true;
                        desc.text = GetDesc(purchase);
                    }
                    else
                    {
                        desc.enabled = false;
                    }
                }
                break;
            case PurchaseShowType.Gift:
                
                // Gift contents come from the item list whose id is the purchase item's id; other
                // item types are only logged.
                if(ItemTypeTools.isItemList(purchase.item.type))
                {
                    showGift.Refresh(purchase.item.id);
                }
                else
                {
                    Debugger.LogError("the item is not gift for purchase index : " + purchase.purchaseIndex);
                }
                break;
            case PurchaseShowType.Box:
                desc.text = GetDesc(purchase);
                // The box preview button shows only when expanded.
                showItems.Refresh(mToggle);
                break;
        }
    }

    /// <summary>
    /// The buy button shows when a price exists and the bought button when it doesn't; for the
    /// forever double gold prop the persistent flag decides instead.
    /// </summary>
    void RefreshHasBuyBtn(PurchaseData purchase)
    {
        btnBuy.gameObject.SetActive(purchase.price != null );
        btnHasBuy.gameObject.SetActive(purchase.price == null );
        BaseItem item = purchase.item;
        if(!ItemTypeTools.isProp(item.type))
        {
            return;
        }
        PropInfo prop = PropManager.Instance.getPropInfo(item.id);
        if(prop.PropType == Prop.Type.DoubleGold_Forever)
        {
            bool has = PersisitentAttribute.Instance.HasPersistentAttr(PersistentFlags.PersistentDoubleGolds);
            btnHasBuy.gameObject.SetActive(has);
            btnBuy.gameObject.SetActive(!has);
        }
    }
    /// <summary>
    /// On sale the sale description is used, empty when no sale info exists.
    /// </summary>
    string GetDesc(PurchaseData purchase)
    {
        if(!mOnSale)
        {
            return purchase.Desc;
        }
        StoreSaleItem item = StoreSaleSystem.Instance.GetSaleInfo(purchase.purchaseIndex);
        return item != null ? item.desc : string.Empty;
    }
    /// <summary>
    /// The purchase's own icon wins; otherwise a prop's icon, else empty.
    /// </summary>
    string GetIconName(PurchaseData purchase)
    {
        if(!string.IsNullOrEmpty(purchase.Icon))
        {
            return purchase.Icon;
        }
        if(!ItemTypeTools.isProp(purchase.item.type))
        {
            return string.Empty;
        }
        PropInfo prop = GetPropInfo(purchase);
        return prop != null ? prop.PropIconName : string.Empty;
    }
    /// <summary>
    /// Logs and returns null for non-prop items.
    /// </summary>
    PropInfo GetPropInfo(PurchaseData purchase)
    {
        
        BaseItem item = purchase.item;
        if(!ItemTypeTools.isProp(item.type))
        {
            Debugger.LogError("error Item Type : " + type);
            return null;
        }
        PropInfo prop = PropManager.Instance.getPropInfo(item.id);
        return prop;
    }

    void RefreshOnScale(PurchaseData purchase)
    {
        // The discount label hides during a timed sale or when onsale is empty.
        if(mOnSale || string.IsNullOrEmpty(purchase.onsale))
        {
            OnScale.gameObject.SetActive(false);
        }
        else
        {
            OnScale.gameObject.SetActive(true);
            OnScale.text = string.Format(Localization.Get("StoreWindow_Scale"),purchase.onsale);
        }
    }

}
