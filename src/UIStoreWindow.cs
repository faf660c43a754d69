/*
 * Shop window with up to three tabs, each a copy of the storeContent template created on first
 * use, parented to the window and configured once with its shop type and sub type. Switching tabs
 * hides the other copies, disables the chosen tab button and tweens it to 1.2 scale, and returns
 * the others to normal scale. The static WeChatContent records whether the WeChat tab is showing,
 * and UIStoreItem reads it when buying.
 */
using UnityEngine;

public class UIStoreWindow : UIDisplayBase
{
	[SerializeField]
	private UIStoreContent storeContent;
    /// <summary>
    /// Each is created on first use and stays null until that tab is opened.
    /// </summary>
    private UIStoreContent items;
    private UIStoreContent store;
    private UIStoreContent weChat;

    [SerializeField]
    private UIButton btnItmes;
    [SerializeField]
    private UIButton btnStore;
    [SerializeField]
    private UIButton btnWeChat;

    /// <summary>
    /// Set by each tab handler; true only while the WeChat tab is chosen.
    /// </summary>
    public static bool WeChatContent;
	
	protected override void Init()
	{
        // Without WeChat pay its button is destroyed and the other two buttons are moved to fill
        // the row.
        if (btnWeChat != null && !IAPStyle.isWeChatPay())
        {
            Destroy(btnWeChat.gameObject);
            btnWeChat = null;
            btnItmes.gameObject.transform.localPosition = new Vector3(0,10);
            btnStore.gameObject.transform.localPosition = new Vector3(220, 10);
        }
		// The window opens on the items tab.
		handleOnItem();
	}
	
	protected override void OnShow()
	{
		// Entering the shop is reported on each show.
		GameNodeMessage.Instance.Execute(GameNode.EnterShop);
	}
	public void handleOnItem()
	{
        WeChatContent = false;
		if(items == null)
        {
            items = CommonFunctions.CreateGO(storeContent);
            CommonFunctions.ResetTransform(items.transform,transform);
            items.SetParam(ShopType.Shop_Before, ShopItem.SubType.All);
        }
        if(store != null)
        {
            store.gameObject.SetActive(false);
        }
        if(weChat != null)
        {
            weChat.gameObject.SetActive(false);
        }
        items.gameObject.SetActive(true);
        // The disabled, enlarged button marks the current tab so it can't be clicked again.
        btnItmes.isEnabled = false;
        TweenScale.Begin(btnItmes.gameObject, 0.2f, 1.2f * Vector3.one);
        if (btnStore != null)
        {
           
            btnStore.isEnabled = true;
            TweenScale.Begin(btnStore.gameObject, 0.2f, Vector3.one);
         }
         if (btnWeChat != null)
         {
             btnWeChat.isEnabled = true;
             TweenScale.Begin(btnWeChat.gameObject, 0.2f, Vector3.one);
         }
	}
	public void handleOnStore()
	{
        WeChatContent = false;
        if(store == null)
        {
            store = CommonFunctions.CreateGO(storeContent);
            CommonFunctions.ResetTransform(store.transform, transform);
            store.SetParam(ShopType.Shop_Store, ShopItem.SubType.All);
        }
        if(items != null)
        {
            items.gameObject.SetActive(false);
        }
        if(weChat != null)
        {
            weChat.gameObject.SetActive(false);
        }
        store.gameObject.SetActive(true);
        btnStore.isEnabled = false;
        TweenScale.Begin(btnStore.gameObject, 0.2f, 1.2f * Vector3.one);
        if (btnItmes != null)
        {
            btnItmes.isEnabled = true;
            TweenScale.Begin(btnItmes.gameObject, 0.2f, Vector3.one);
        }
        if (btnWeChat != null)
        {
            btnWeChat.isEnabled = true;
            TweenScale.Begin(btnWeChat.gameObject, 0.2f, Vector3.one);
        }
	}
    public void handOnWeChat()
    {
        WeChatContent = true;
        if (weChat == null)
        {
            weChat = CommonFunctions.CreateGO(storeContent);
            CommonFunctions.ResetTransform(weChat.transform, transform);
            weChat.SetParam(ShopType.Shop_Wechat, ShopItem.SubType.Wechat);
        }
        if (items != null)
        {
            items.gameObject.SetActive(false);
        }
        if (store != null)
        {
            store.gameObject.SetActive(false);
        }
        weChat.gameObject.SetActive(true);
        btnWeChat.isEnabled = false;
        TweenScale.Begin(btnWeChat.gameObject, 0.2f, 1.2f * Vector3.one);
        if (btnItmes != null)
        {
            btnItmes.isEnabled = true;
            TweenScale.Begin(btnItmes.gameObject, 0.2f, Vector3.one);
        }
        if (btnStore != null)
        {
            btnStore.isEnabled = true;
            TweenScale.Begin(btnStore.gameObject, 0.2f, Vector3.one);
        }
    }

    /// <summary>
    /// Returns to the home window and destroys this one.
    /// </summary>
    public void handleOnback()
    {
        UIWindowMount.ChangeWindow(UIWindowId.Home, null);
        Destroy(gameObject);
    }
}
