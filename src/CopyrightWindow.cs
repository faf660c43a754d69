/*
 * Shows a logo window that, on continue, fades out and then opens the home window and starts
 * either the new-user or the enter-game flow. Init sets the logo, hides the tween, logs in through
 * the SDK and stores IAPStyle.checkApk in a static flag. The flag starts true, and
 * handleOnContinue stops early when it is false.
 */
using UnityEngine;


public class CopyrightWindow : UIDisplayBase {
	
	[SerializeField]
	private UITexture logo;
	
	[SerializeField]
	private UITweener alphaTween;

	protected override void Init()
	{
		logo.mainTexture = CompileConfig.Instance.logo;
		alphaTween.gameObject.SetActive(false);
		IAPStyle.SDKLogin();
		copyRight = IAPStyle.checkApk();
	}

	static bool copyRight = true;
	
	public void handleOnContinue ()
	{
		Debug.LogWarning(copyRight);
		if (!copyRight) {
			IAPStyle.toast("-1");
			Debug.LogWarning("copyRight = -1");
			return;
		}else {
			IAPStyle.toast("1");
			Debug.LogWarning("copyRight = 1");
		}
		
		alphaTween.gameObject.SetActive(true);
		alphaTween.ResetToBeginning();
		// CloseWindow runs only once the tween finishes, so the window is destroyed after the
		// fade.
		alphaTween.SetOnFinished(CloseWindow);
		alphaTween.PlayForward();
		
		SoundMgr.Instance.play(BgMusic.None);
	}
	
	void CloseWindow()
	{
		EventDispatchers.Dispatch(EventKeys.EventKey_Notify, null);
		UIWindowMount.ChangeWindow(UIWindowId.Home, null);
		Destroy(gameObject);

		if(Global.Instance.IsFirstLaunchGame)
		{
			if(PluginActive.Instance.playMP4 && CompileConfig.Instance.iapSDK != IAPSDK.YDJD) //使用SDK时不播放视频
				Handheld.PlayFullScreenMovie("Huluwa.mp4", Color.black, FullScreenMovieControlMode.Hidden);
			GameNodeMessage.Instance.Execute(GameNode.NewUser);
		}
		else
		{
			GameNodeMessage.Instance.Execute(GameNode.EnterGame);
		}
	}
}
