/*
 * Tests the store window, its items, the jewel-shortage dialog and purchase lookup against a reset
 * scene with config loaded. xUnit builds the class again for each test, so the constructor resets
 * the scene, registers the purchase tip, installs a plain BlendIAP and initializes the UI control
 * before every Fact. Add and Fill build prefab-like object graphs by reflection, and Prefab
 * registers the result under Huluwa/UI so the window and dialog mounts can instantiate it.
 * PayingIAP returns 1 for every payment, and once it is installed the assertions expect purchases
 * to be granted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using com.plugin.blendiap;
using UnityEngine;
using Xunit;
using static Scene;
using static UnityEngine.EngineHost;

public class StoreTests
{
	/// <summary>
	/// Appends each channel followed by a space, so the whole call sequence can be compared as one
	/// string, e.g. "default default WeChat ".
	/// </summary>
	class PayingIAP : BlendIAP
	{
		public string channels = "";
		public override int pay(int iapIndex, string channel) { channels += channel + " "; return 1; }
	}

	public StoreTests()
	{
		Scene.Reset();
		LoadConfig();
		AddAsset("Huluwa/UI/BuyItemSuccessTip", NewPrefab("tip"));
		// With this base instance, the assertions in StoreItemDisplay expect a buy to leave the
		// owned count unchanged.
		BlendIAP.instance = new BlendIAP();
		new UIControlHuluwa().Init();
	}

	// A child of the type, filled as in a prefab.
	static object Add(Type type, Transform parent, string name)
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		// A GameObject field gets the bare child. Any other Unity type is added as a component
		// through the generic AddComponent, invoked by reflection because the type is only known
		// at runtime, and then its own fields are filled beneath the new child.
		return type == typeof(GameObject) ? go : Fill(typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null), go.transform);
	}

	static object Fill(object owner, Transform at)
	{
		foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			Type t = f.FieldType;
			// Private fields count only when marked SerializeField, the same set Unity serializes
			// in a prefab.
			if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
			// Unity objects become named children. Nested helper classes, such as an item's back
			// or number group, are created and filled at the same transform, so their widgets sit
			// beside the owner's. Other field types keep their defaults.
			if (t.IsSubclassOf(typeof(UnityEngine.Object))) f.SetValue(owner, Add(t, at, f.Name));
			else if (t.IsNested && t.IsClass) f.SetValue(owner, Fill(Activator.CreateInstance(t), at));
		}
		return owner;
	}

	static T Prefab<T>(string name) where T : Component
	{
		GameObject go = NewPrefab(name);
		AddAsset("Huluwa/UI/" + name, go);
		// T sits on the prefab root with its fields filled, so the clone the mount instantiates
		// carries the same graph.
		return (T)Fill(go.AddComponent<T>(), go.transform);
	}

	// One item template per show type, 100 high, 200 expanded.
	static UIStoreWindow Window()
	{
		var content = Get<UIStoreContent>(Prefab<UIStoreWindow>("UIStoreWindow"), "storeContent");
		Set(content, "styles", Enum.GetValues<PurchaseShowType>().Select(type =>
		{
			var item = (UIStoreItem)Add(typeof(UIStoreItem), content.transform, null);
			Set(item, "type", type);
			Get<UIStoreItem.UIToggleBack>(item, "back").bigBack.height = 200;
			return new UIStoreItemStyle { type = type, item = item };
		}).ToArray());
		// The window is opened through the mount after its asset is registered, so the returned
		// component is on the clone, not on the prefab.
		return UIWindowMount.ChangeWindow(UIWindowId.StoreWindow, null).GetComponent<UIStoreWindow>();
	}

	static List<UIStoreItem> Items(UIStoreWindow window, string tab)
	{
		// Items come from the content's private mItems list and are cast; Cast throws if an entry
		// is not a UIStoreItem.
		return Get<List<UIStoreItemHeigh>>(Get<UIStoreContent>(window, tab), "mItems").Cast<UIStoreItem>().ToList();
	}

	[Fact]
	public void StoreWindowTabs()
	{
		// With weChat at 0, the window is expected to have no btnWeChat child, and the two tab
		// buttons at x 0 and 220.
		BlendIAP.instance.weChat = 0;
		AddAsset("Huluwa/UI/Dota_NewMainWindow", NewPrefab("Home"));
		var window = Window();
		RunFrame(0);
		UIButton items = Get<UIButton>(window, "btnItmes"), store = Get<UIButton>(window, "btnStore");
		GameObject itemContent = Get<UIStoreContent>(window, "items").gameObject;
		Assert.Null(window.transform.Find("btnWeChat"));
		// At first the items tab shows and its button is disabled as the selected tab.
		Assert.Equal((new Vector3(0, 10), new Vector3(220, 10), true, false), (items.transform.localPosition, store.transform.localPosition, itemContent.activeSelf, items.isEnabled));
		window.handleOnStore();
		window.handleOnItem();
		// Switching to store and back must reuse the same items content and leave the store
		// content hidden.
		Assert.Equal((itemContent, false, false, true), (Get<UIStoreContent>(window, "items").gameObject, Get<UIStoreContent>(window, "store").gameObject.activeSelf, items.isEnabled, store.isEnabled));
		window.handleOnback();
		RunFrame(0);
		// Going back destroys the store window after a frame and makes the Home clone current,
		// which is why Dota_NewMainWindow is registered above.
		Assert.Equal((true, "Home(Clone)"), (window == null, Get<GameObject>(typeof(UIWindowMount), "current").name));
	}

	[Fact]
	public void StoreItemDisplay()
	{
		var sale = StoreSaleSystem.Instance.sales[0];
		// The countdown assertion later expects 26:00:28, so hours are not wrapped into days.
		sale.end = DateTime.Now.AddSeconds(26 * 3600 + 30.5);
		var window = Window();
		window.handleOnStore();
		List<UIStoreItem> before = Items(window, "items"), store = Items(window, "store");
		UIStoreItem magnet = before[0], coins = store[0];
		UILabel desc = Get<UILabel>(magnet, "desc"), owned = Get<UIStoreItem.UIPropNum>(magnet, "num").num;
		Assert.False(desc.enabled);
		magnet.handleOnClick();
		// The first item expands to its 200 back, so the third item moves to 0 - 200 - 100 = -300.
		Assert.Equal((true, "Pulls coins in", -300f), (desc.enabled, desc.text, before[2].transform.localPosition.y));
		// Prop 4 gets 5 units. The buy through the base IAP keeps 5, and the same buy through
		// PayingIAP adds 3 to reach 8.
		PropManager.Instance.AddProp(4, 5);
		magnet.handleOnBuy();
		Assert.Equal("Owned: 5", owned.text);
		var paying = new PayingIAP();
		BlendIAP.instance = paying;
		magnet.handleOnBuy();
		Assert.Equal("Owned: 8", owned.text);

		GameObject bought = Get<UIButton>(before[1], "btnHasBuy").gameObject, showBox = Get<UIStoreItem.UIShowItems>(store[1], "showItems").showBox.gameObject;
		Assert.Equal((false, false), (bought.activeSelf, showBox.activeSelf));
		before[1].handleOnBuy();
		store[1].handleOnClick();
		Assert.Equal((true, true, "Owned: 1"), (bought.activeSelf, showBox.activeSelf, Get<UIStoreItem.UIPropNum>(before[1], "num").num.text));

		Transform gift = before[2].transform;
		before[2].handleOnClick();
		RunFrame(0);
		// Only clones, whose names end in ")", are checked. Each is reduced to its first letter
		// plus its x position, and three are expected at x 0, 60 and 80.
		Assert.Equal(new[] { "p0", "s60", "p80" }, Enumerable.Range(0, gift.childCount).Select(gift.GetChild).Where(c => c.name.EndsWith(")")).Select(c => c.name[0] + "" + c.localPosition.x));

		GameObject saleIcon = Get<GameObject>(coins, "onSaleIcon");
		UILabel left = Get<UILabel>(coins, "leftTime"), scale = Get<UILabel>(coins, "OnScale");
		RunFrames(2, 1);
		Assert.Equal(("26:00:28", "Half price today", true, false), (left.text, Get<UILabel>(coins, "desc").text, saleIcon.activeSelf, scale.gameObject.activeSelf));
		// Once the sale has ended, a click must restore the normal description, hide the sale icon
		// and countdown, and show "8 off".
		sale.end = DateTime.Now;
		coins.handleOnClick();
		Assert.Equal(("5000 coins", false, false, "8 off"), (Get<UILabel>(coins, "desc").text, saleIcon.activeSelf, left.enabled, scale.text));
		window.handOnWeChat();
		Items(window, "weChat")[0].handleOnBuy();
		// The magnet and the second item are bought through the default channel, and the WeChat
		// tab item through WeChat.
		Assert.Equal("default default WeChat ", paying.channels);
	}

	static UIJewelLessDlg Show(Action<bool> cb)
	{
		// The dialog is given a need of 25 jewels and the callback, and is then read back from the
		// mount's private dlgs map.
		UIDlgMount.ShowDlg(UIDlgId.JewelLessDlg, Params.Factory.Create(new Tuple<int, Action<bool>>(25, cb)));
		return Get<Dictionary<UIDlgId, GameObject>>(typeof(UIDlgMount), "dlgs")[UIDlgId.JewelLessDlg].GetComponent<UIJewelLessDlg>();
	}

	[Fact]
	public void JewelLessDialog()
	{
		JewelMgr.Instance.AddJewel(7);
		Prefab<UIJewelLessDlg>("LessJewelDlg");
		string answers = "";
		Action<bool> cb = answer => answers += answer;
		var dlg = Show(cb);
		var close = Get<GameObject>(dlg, "closeBtn");
		var taps = UIEventListener.Get(Get<BoxCollider>(dlg, "eventListener").gameObject);
		// With 7 jewels held and 25 needed, the dialog offers 60 jewels for 6.
		Assert.Equal(("You need 25 jewels", "Pay 6 for 60 jewels", "7"), (Get<UILabel>(dlg, "needNum2").text, Get<UILabel>(dlg, "buyNum").text, Get<UILabel>(dlg, "jewels").text));
		taps.onClick(null);
		taps.onDoubleClick(null);
		Set(dlg, "isSingleClick", true);
		taps.onDoubleClick(null);
		taps.onClick(null);
		RunFrame(1);
		// After a frame of 1 the timer fill is 0.4 and the close button stays hidden; a further
		// frame of 2 reveals it.
		Assert.Equal((0.4f, false), (Get<UISprite>(dlg, "leftTimeSprite").fillAmount, close.activeSelf));
		RunFrame(2);
		Assert.True(close.activeSelf);

		dlg.handleOnOK();
		dlg.handleOnClose();
		// With the base IAP, OK then close yields a single false answer and leaves the jewels at
		// 7.
		Assert.Equal(("False", 7), (answers, JewelMgr.Instance.jewel));
		dlg = Show(cb);
		BlendIAP.instance = new PayingIAP();
		dlg.handleOnOK();
		RunFrame(0);
		// With PayingIAP, OK answers true, adds 60 jewels (7 to 67) and destroys the dialog after
		// a frame.
		Assert.Equal(("FalseTrue", 67, true), (answers, JewelMgr.Instance.jewel, dlg == null));
	}

	[Fact]
	public void PurchaseDataFactoryLookup()
	{
		PurchaseData Find(int index) => ExpendMgr.instance.GetMatchedIap(new[] { index }, 0);
		CompileConfig.Instance.iapSDK = IAPSDK.Telcom_Blend;
		// The same index resolves per SDK: 110 gives 30 under Telcom_Blend and 20 under Blend,
		// while 77 has no match under Blend.
		Assert.Equal((30, 60), (Find(110).item.num, Find(111).item.num));
		CompileConfig.Instance.iapSDK = IAPSDK.Blend;
		Assert.Equal((20, null), (Find(110).item.num, Find(77)));
	}
}
