using UnityEngine;

public class UINewDlg : MonoBehaviour
{
	public Params mParam;
	// Called once when this UI is next hidden or destroyed.
	public System.Action onClose;

	// Shown again when already up, so its OnEnable reads the new parameters.
	public static void Show(GameObject ui, Params param)
	{
		UINewDlg dlg = ui.GetComponent<UINewDlg>();
		if (dlg == null)
		{
			dlg = ui.AddComponent<UINewDlg>();
		}
		dlg.onClose = null;
		ui.SetActive(false);
		dlg.mParam = param;
		ui.SetActive(true);
	}

	void OnDisable()
	{
		System.Action close = onClose;
		onClose = null;
		if (close != null)
		{
			close();
		}
	}
}
