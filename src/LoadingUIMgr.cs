using System.Collections;
using UnityEngine;

public static class LoadingUIMgr
{
	static GameObject loading;

	public static void Create()
	{
		loading = UIControl.LoadUI("Loading", null);
	}

	// The callback runs on the next frame, once the screen has been drawn; close takes the screen down after it.
	public static void showLoading1(System.Action onShown, bool close)
	{
		loading.SetActive(true);
		SceneControl.Instance.StartCoroutine(Shown(onShown, close));
	}

	static IEnumerator Shown(System.Action onShown, bool close)
	{
		yield return null;
		onShown();
		loading.SetActive(!close);
	}
}
