/*
 * Keeps dialogs under one root object, loading each once by ID and showing it with new parameters
 * through UINewDlg.
 */
using System.Collections.Generic;
using UnityEngine;

public static class UIDlgMount
{
	static Transform root;
	static Dictionary<UIDlgId, GameObject> dlgs = new Dictionary<UIDlgId, GameObject>();

	public static void Create()
	{
		// Create must run before ShowDlg; it starts a new root and forgets cached dialogs without
		// destroying them.
		root = new GameObject("UIDlgMount").transform;
		dlgs.Clear();
	}

	public static void ShowDlg(UIDlgId id, Params param)
	{
		UINewDlg.Show(UIControl.GetOrLoad(dlgs, id, UIControl.sDlgs, root), param);
	}

	public static void UnMount(UIDlgId id)
	{
		GameObject dlg;
		if (dlgs.TryGetValue(id, out dlg) && dlg != null)
		{
			Object.Destroy(dlg);
		}
		// The entry is removed even when already destroyed, so the next ShowDlg loads the dialog
		// anew.
		dlgs.Remove(id);
	}
}
