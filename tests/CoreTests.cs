/*
 * Checks several small game behaviours, each from a fresh Scene.Reset with frames stepped by hand:
 * the rename button, muting of role voices, the high-score label, per-frame saving of player data,
 * the restart after a long pause, and the one-time kick-ball tip. Objects removed with Destroy are
 * followed by a frame because Unity carries out Destroy at the end of the frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class CoreTests
{
	[Fact]
	public void ChangeNameButtonShowsUntilRenamed()
	{
		Scene.Reset();
		UserInfo.TimesOfChangingName = 0;
		new UIControlHuluwa().Init();
		UIDlgMount.Create();
		// The rename dialog is loaded from this asset path, so it has to be registered before the
		// button opens it.
		EngineHost.AddAsset("Huluwa/UI/ChangeAvatarName", EngineHost.NewPrefab("ChangeAvatarName"));
		var button = Scene.Make<ChangeNameButton>();
		EngineHost.RunFrame(0.02f);
		// A failed rename leaves the button visible; only a success event hides it.
		GlobalDispatcher.dispatchEvent("Event_ChangeNameSucceeded", Events.create(false));
		Assert.True(button.gameObject.activeSelf);
		button.handleOnChangeNameButton();
		// UIDlgMount keeps its dialogs in a static field; passing the type to Scene.Get reads that
		// static value.
		var dialogs = Scene.Get<Dictionary<UIDlgId, GameObject>>(typeof(UIDlgMount), "dlgs");
		Assert.True(dialogs[UIDlgId.ChangeAvatarName].activeSelf);
		GlobalDispatcher.dispatchEvent("Event_ChangeNameSucceeded", Events.create(true));
		Assert.False(button.gameObject.activeSelf);
		// Once the player has renamed, a new button hides itself on its first frame.
		UserInfo.TimesOfChangingName = 1;
		var renamed = Scene.Make<ChangeNameButton>();
		EngineHost.RunFrame(0.02f);
		Assert.False(renamed.gameObject.activeSelf);
	}

	[Fact]
	public void RoleVoicesMutedWhileAnyTriggerLives()
	{
		Scene.Reset();
		// Both before and after PrePurge, creating any trigger mutes role voices at once.
		PurgeMgr.PrePurge();
		var first = Scene.Make<RoleSoundTrigger>();
		var second = Scene.Make<RoleSoundTrigger>();
		Assert.False(SoundMgr.Instance.playRoleSound);
		Object.Destroy(first.gameObject);
		EngineHost.RunFrame(0.02f);
		// One trigger still lives, so voices stay muted; only after the last one is destroyed and
		// a frame passes do they return.
		Assert.False(SoundMgr.Instance.playRoleSound);
		Object.Destroy(second.gameObject);
		EngineHost.RunFrame(0.02f);
		Assert.True(SoundMgr.Instance.playRoleSound);
		Scene.Make<RoleSoundTrigger>();
		Assert.False(SoundMgr.Instance.playRoleSound);
		PurgeMgr.PrePurge();
		Scene.Make<RoleSoundTrigger>();
		Assert.False(SoundMgr.Instance.playRoleSound);
	}

	[Fact]
	public void HighScoreShowsTheEndlessScore()
	{
		Scene.Reset();
		var go = new GameObject("HighScore");
		var text = go.AddComponent<TextMesh>();
		go.AddComponent<UIHighScore>();
		// A negative score is shown as "0".
		UserInfo.EndlessScore = -5;
		EngineHost.RunFrame(0.02f);
		Assert.Equal("0", text.text);
		UserInfo.EndlessScore = 42;
		EngineHost.RunFrame(0.02f);
		Assert.Equal("42", text.text);
	}

	[Fact]
	public void SceneControlSavesChangedDataEachFrame()
	{
		Scene.Reset();
		var control = Scene.Make<SceneControl>();
		int id = UserInfo.UserID;
		EngineHost.RunFrames(5, 0.02f);
		PlayerData.SetInt("EndlessScore", 77);
		// One frame after a change writes exactly one file in this test's own data folder.
		EngineHost.RunFrame(0.02f);
		string file = Assert.Single(Directory.GetFiles(Application.persistentDataPath));
		File.Delete(file);
		// A frame with no data change does not write the file again.
		EngineHost.RunFrame(0.02f);
		Assert.False(File.Exists(file));
		PlayerData.SetInt("EndlessScore", 78);
		EngineHost.RunFrame(0.02f);
		Object.Destroy(control.gameObject);
		EngineHost.RunFrame(0.02f);
		Global.Instance.GameName = SceneControl.Game.HuluwaSpare;
		Scene.Make<SceneControl>();
		// A new SceneControl for the spare game still reads the saved score and the same user id
		// from the folder.
		Assert.Equal((78, id), (UserInfo.EndlessScore, UserInfo.UserID));
		Scene.Reset();
		Scene.Make<SceneControl>();
		// Reset switches to a new empty data folder, so the next start creates a different user
		// id.
		Assert.NotEqual(id, UserInfo.UserID);
	}

	[Fact]
	public void LongPauseRestartsTheGame()
	{
		Scene.Reset();
		Application.LoadLevel("");
		Scene.Make<SceneControl>();
		Global.Instance.loseFocusTime = DateTime.MinValue;
		EngineHost.ApplicationPause(false);
		Global.Instance.loseFocusTime = DateTime.Now.AddMinutes(-29);
		EngineHost.ApplicationPause(false);
		// Neither a focus loss at DateTime.MinValue nor one 29 minutes old reloads the level.
		Assert.Equal("", Application.loadedLevelName);
		Global.Instance.loseFocusTime = DateTime.Now.AddMinutes(-30);
		EngineHost.ApplicationPause(false);
		// A pause of 30 minutes or more loads the "loading" level.
		Assert.Equal("loading", Application.loadedLevelName);
	}

	[Fact]
	public void KickBallTipShownOncePerPlayer()
	{
		Scene.Reset();
		Scene.LoadConfig();
		PlayerData.Load("Huluwa");
		var tips = new List<object>();
		Action<Events.IEvent> onTip = e => tips.Add(e.getObject());
		GlobalDispatcher.registEvent("EventKey_KickBallTip", onTip);
		Scene.Make<BossBehaviour>();
		Scene.Set(Scene.Make<SimDriving>(), "pelvis", new GameObject("Pelvis").transform);
		var ball = Scene.Make<KickBall>("Ball", Scene.Make<Obstacle>().transform);
		ball.transform.localPosition = new Vector3(0, 0, 10);
		EngineHost.RunFrames(3, 0.02f);
		// The flag is saved and reloaded from disk before the second ball, so it is the persisted
		// flag that suppresses the tip.
		PlayerData.CheckSave();
		PlayerData.Load("Huluwa");
		Scene.Make<KickBall>("Ball", Scene.Make<Obstacle>().transform).transform.localPosition = new Vector3(0, 0, 5);
		EngineHost.RunFrames(3, 0.02f);
		GlobalDispatcher.removeEvent("EventKey_KickBallTip", onTip);
		// Only the first ball, at z 10, produced a tip, and its payload is that ball's position.
		Assert.Equal(new object[] { new Vector3(0, 0, 10) }, tips);
		Assert.True(PlayerData.GetBool("Key_KickedBallTipped", false));
	}
}
