/*
 * UI registry and loader: static maps from window, group, tip and dialog IDs to prefab names, plus
 * a per-game IUIControl that is set up and later told when config loading ends. LoadUI clones a
 * prefab from the game's UI folder, and GetOrLoad caches one clone per ID.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIControl
{
	public static Dictionary<UIWindowId, string> sWindows;
	public static Dictionary<UIGroup, UIWindowId[]> windowGroups;
	public static Dictionary<UITipId, string> sTips;
	public static UITipId[] sTipArr;
	public static Dictionary<UIDlgId, string> sDlgs;
	public static UIDlgId[] sDlgArr;
	/// <summary>
	/// UIWindowMount calls this on every window change, so it must be set before the first change.
	/// </summary>
	public static System.Action<UIWindowId> onWindowChange;

	IUIControl control;

	public static UIControl Create(SceneControl.Game game)
	{
		UIControl ui = new UIControl();
		// Only the two Huluwa games get a control; for any other game it stays unset.
		if (game == SceneControl.Game.Huluwa || game == SceneControl.Game.HuluwaSpare)
		{
			ui.control = new UIControlHuluwa();
		}
		return ui;
	}

	public void SetupUI()
	{
		// Init runs before RegistEvents, and the load-finish listener is added last.
		control.Init();
		control.RegistEvents();
		GlobalDispatcher.registEvent(SceneControl.Event_LoadFinish, OnLoadFinish);
	}

	// Once only: a restarted game sets up a new UIControl.
	void OnLoadFinish(Events.IEvent e)
	{
		GlobalDispatcher.removeEvent(SceneControl.Event_LoadFinish, OnLoadFinish);
		control.OnConfigLoadFinish();
	}

	// The clone starts inactive, so the caller can hand it its parameters before its first OnEnable.
	public static GameObject LoadUI(string name, Transform parent)
	{
		GameObject prefab = (GameObject)Resources.Load(SceneControl.GameNameTool.GetCommonName(Global.Instance.GameName) + "/UI/" + name);
		bool active = prefab.activeSelf;
		// The prefab's own active state is put back after cloning, so the asset itself is left as
		// it was.
		prefab.SetActive(false);
		GameObject ui = CommonFunctions.CreateGO(prefab);
		prefab.SetActive(active);
		CommonFunctions.ResetTransform(ui.transform, parent);
		return ui;
	}

	public static GameObject GetOrLoad<K>(Dictionary<K, GameObject> loaded, K id, Dictionary<K, string> names, Transform parent)
	{
		GameObject ui;
		// Unity's == is true for a destroyed object, so a destroyed UI is loaded again and
		// replaces its entry.
		if (!loaded.TryGetValue(id, out ui) || ui == null)
		{
			// An ID with no name in the map throws KeyNotFoundException.
			loaded[id] = ui = LoadUI(names[id], parent);
		}
		return ui;
	}
}
