using UnityEngine;

public static class UIItemIcon
{
	// Loads the icon prefab ahead of use; Resources keeps it.
	public static void PreLoad()
	{
		Resources.Load(SceneControl.GameNameTool.GetCommonName(Global.Instance.GameName) + "/UI/UIItemIcon");
	}
}
