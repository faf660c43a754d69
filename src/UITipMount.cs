using System.Collections.Generic;
using UnityEngine;

public static class UITipMount
{
	static Transform root;
	static Dictionary<UITipId, GameObject> tips = new Dictionary<UITipId, GameObject>();

	public static void Create()
	{
		root = new GameObject("UITipMount").transform;
		tips.Clear();
	}

	// Builds the tips listed in sTipArr ahead of use; they stay hidden until shown.
	public static void CreateTips()
	{
		foreach (UITipId id in UIControl.sTipArr)
		{
			UIControl.GetOrLoad(tips, id, UIControl.sTips, root);
		}
	}

	public static void ShowTip(UITipId id, Params param)
	{
		UINewDlg.Show(UIControl.GetOrLoad(tips, id, UIControl.sTips, root), param);
	}
}
