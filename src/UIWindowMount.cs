/*
 * Keeps one current window under a root object: ChangeWindow loads or reuses the target, shows it
 * with new parameters, hides the previous window and reports the change; RemoveWindows destroys
 * windows and forgets them.
 */
using System.Collections.Generic;
using UnityEngine;

public static class UIWindowMount
{
	static Transform root;
	static Dictionary<UIWindowId, GameObject> windows = new Dictionary<UIWindowId, GameObject>();
	static GameObject current;

	public static void Create()
	{
		root = new GameObject("UIWindowMount").transform;
		windows.Clear();
		current = null;
	}

	public static GameObject ChangeWindow(UIWindowId id, Params param)
	{
		GameObject old = current;
		current = UIControl.GetOrLoad(windows, id, UIControl.sWindows, root);
		UINewDlg.Show(current, param);
		// Captured before hiding the old window, whose onClose may call ChangeWindow again and
		// replace current; the method returns the window it showed.
		GameObject shown = current;
		// Hidden after the new one shows, so a window waiting for this one to close can take over.
		if (old != null && old != shown)
		{
			old.SetActive(false);
		}
		// Listeners hear of the change only after the old window is hidden.
		UIControl.onWindowChange(id);
		return shown;
	}

	public static void RemoveWindows(UIWindowId[] ids)
	{
		foreach (UIWindowId id in ids)
		{
			GameObject window;
			if (windows.TryGetValue(id, out window) && window != null)
			{
				Object.Destroy(window);
			}
			// Forgetting the ID makes the next ChangeWindow load a fresh clone.
			windows.Remove(id);
		}
	}
}
