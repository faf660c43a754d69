/*
 * Tests start-up: the launch camera setting up globals and then spawning the start scene,
 * SceneControl loading saved data and config before it announces the load and connects, and the
 * version and second-logo labels. The shipped version file is loaded from resources and reports
 * 1.0.2.
 */
using System;
using DataTable;
using DotaProto;
using UnityEngine;
using Xunit;

public class StartTests
{
	static VersionFile ShippedVersion() { return Resources.Load<VersionFile>("Huluwa/VersionFile"); }

	[Fact]
	public void LaunchCameraSetsUpThenSpawnsSceneStartAfterHalfASecond()
	{
		Scene.Reset();
		PluginActive.Instance = null;
		UIControl.sWindows = null;
		EngineHost.AddAsset("Huluwa/prefab/Huluwa_SceneStart", EngineHost.NewPrefab("Huluwa_SceneStart").AddComponent<SceneControl>().gameObject);
		var launch = new GameObject("Launch");
		// The object is inactive while the private game field is set, so the camera sees the spare
		// game when it is activated.
		launch.SetActive(false);
		Scene.Set(launch.AddComponent<LaunchCamera>(), "game", SceneControl.Game.HuluwaSpare);
		launch.SetActive(true);
		Assert.Equal(SceneControl.Game.HuluwaSpare, Global.Instance.GameName);
		Assert.True(PluginActive.Instance.UI);
		Assert.NotNull(UIControl.sWindows);
		EngineHost.RunFrames(4, 0.1f);
		// After 0.4 s the start scene does not exist yet; it appears in the frame that reaches 0.5
		// s.
		Assert.True(SceneControl.Instance == null);
		EngineHost.RunFrame(0.1f);
		Assert.True(SceneControl.Instance != null);
	}

	[Fact]
	public void SceneControlLoadsDataThenAnnouncesThenConnects()
	{
		Scene.Reset();
		PlayerData.Load("Huluwa");
		PlayerData.SetString("AvatarName", "Wa");
		PlayerData.SetInt("EndlessScore", 700);
		PlayerData.CheckSave();
		// Clearing these values shows that instantiating SceneControl loads the saved data and
		// rebuilds the config objects.
		UserInfo.AvatarName = null;
		SysConfig.Instance = null;
		RoleManager.Instance = null;
		SceneGen.Instance = null;
		StageConfig.Instance = null;
		SocketDriver.IsReadyForConnection = false;
		new UIControlHuluwa().Init();
		UIDlgMount.Create();
		EngineHost.AddAsset("Huluwa/UI/UpdateTipDlg", EngineHost.NewPrefab("UpdateTipDlg"));
		// A server bundle version of 1.0.10, unlike the shipped 1.0.2, should bring up the update
		// tip.
		var server = new GameServer(new ArenaInfo()) { BundleVersion = "1.0.10" };
		ServerSetting.Instance.port = server.Start(0);
		string seen = null;
		Action<Events.IEvent> onLoad = e => seen = e.getBool() + " " + SysConfig.Instance.TrainingStageID + " "
			+ RoleManager.Instance.GetRoleInfoByIndex(1).PicName + " " + SceneGen.Instance.GetCurrentRoadClipSpeed() + " "
			+ SceneGen.Instance.roleList.roleIndexes.Count + " " + (StageConfig.Instance != null) + " " + SocketDriver.IsReadyForConnection;
		GlobalDispatcher.registEvent(SceneControl.Event_LoadFinish, onLoad);
		try
		{
			GameObject prefab = EngineHost.NewPrefab("Huluwa_SceneStart");
			var control = prefab.AddComponent<SceneControl>();
			control.directRun = false;
			control.LocalVersionFile = ShippedVersion();
			UnityEngine.Object.Instantiate(prefab);
			Assert.Equal("Wa", UserInfo.AvatarName);
			Assert.Equal(700, UserInfo.EndlessScore);
			EngineHost.RunFrames(20, 0.1f);
			// When the load-finish event fires, config and roles are loaded but the socket is not
			// yet ready to connect.
			Assert.Equal("False 1 Role_Orange 8 3 True False", seen);
			Assert.True(SocketDriver.IsReadyForConnection);
			Assert.True(Singleton<SocketDriver>.instance.IsConnected());
			var dialogs = Scene.Get<System.Collections.IDictionary>(typeof(UIDlgMount), "dlgs");
			// The update tip depends on the server's reply, so frames are pumped with short sleeps
			// until the dialog exists.
			for (int i = 0; i < 500 && !dialogs.Contains(UIDlgId.UpdateTip); i++, System.Threading.Thread.Sleep(2)) EngineHost.RunFrame(0.01f);
			Assert.True(((GameObject)dialogs[UIDlgId.UpdateTip]).activeSelf);
			Assert.Null(RoleManager.Instance.GetRoleInfoByIndex(9));
		}
		finally
		{
			GlobalDispatcher.removeEvent(SceneControl.Event_LoadFinish, onLoad);
			server.Stop();
		}
	}

	[Fact]
	public void UIVersionShowsTheShippedBundleVersion()
	{
		Scene.Reset();
		Scene.Make<SceneControl>().LocalVersionFile = ShippedVersion();
		// The label shows the shipped version with a "V" prefix.
		Assert.Equal("V1.0.2", Scene.Make<UIVersion>().GetComponent<UILabel>().text);
	}

	[Fact]
	public void SecondLogoShowsOnlyWhenConfigured()
	{
		Scene.Reset();
		// Hidden by default; setting the config flag makes a new logo show.
		Assert.False(Scene.Make<UIUseSecondLOGO>().gameObject.activeSelf);
		CompileConfig.Instance.secendLogo = true;
		Assert.True(Scene.Make<UIUseSecondLOGO>().gameObject.activeSelf);
	}
}
