using System.Collections;
using System.Collections.Generic;
using com.plugin.blendiap;
using DotaProto;
using UnityEngine;
using Xunit;

public class UITests
{
	static GameObject Prefab(params string[] names)
	{
		GameObject prefab = null;
		foreach (string name in names) EngineHost.AddAsset("Huluwa/UI/" + name, prefab = EngineHost.NewPrefab(name));
		return prefab;
	}

	static void CopyrightPrefab()
	{
		// The logo texture sits on the prefab root, and the alpha tween on a child named fade.
		GameObject prefab = Prefab("CopyRightWindow");
		var window = prefab.AddComponent<CopyrightWindow>();
		Scene.Set(window, "logo", prefab.AddComponent<UITexture>());
		Scene.Set(window, "alphaTween", Scene.Make<TweenScale>("fade", prefab.transform));
	}

	/// <summary>
	/// The field is read through the non-generic IDictionary, so keys of any id type, such as
	/// UITipId or UIDlgId, can be passed as object.
	/// </summary>
	static bool Up(System.Type mount, string field, object id) => ((GameObject)Scene.Get<IDictionary>(mount, field)[id]).activeSelf;

	static GameObject Current() => Scene.Get<GameObject>(typeof(UIWindowMount), "current");

	[Fact]
	public void InitTablesAndGroups()
	{
		Scene.Reset();
		var control = new UIControlHuluwa();
		control.Init();
		Assert.True(control.CheckUIName(UIWindowId.StoreWindow, out string name) && name == "UIStoreWindow");
		// A known id yields its prefab name, and the undefined id 99 yields false.
		Assert.False(control.CheckUIName((UIWindowId)99, out name));
		Prefab("Dota_NewRunnerWindow", "Dota_NewMainWindow", "UIStoreWindow");
		var running = UIWindowMount.ChangeWindow(UIWindowId.Running, null);
		var home = UIWindowMount.ChangeWindow(UIWindowId.Home, null);
		var store = UIWindowMount.ChangeWindow(UIWindowId.StoreWindow, null);
		control.RemoveUIGroup((UIGroup)9);
		control.RemoveUIGroup(UIGroup.Home);
		EngineHost.RunFrame(0.1f);
		// Removing the undefined group 9 must not throw. Removing Home destroys the home and store
		// windows after a frame but only hides the running window.
		Assert.True(home == null && store == null && running != null && !running.activeSelf);
	}

	[Fact]
	public void LoadFinishShowsLoadingStoryCopyright()
	{
		Scene.Reset();
		Prefab("Loading", "BeginStory", "scoreTaskTip");
		Prefab("Logo").AddComponent<UITexture>();
		CopyrightPrefab();
		Scene.Make<SceneControl>().enabled = false;
		var ui = UIControl.Create(SceneControl.Game.Huluwa);
		ui.SetupUI();
		GlobalDispatcher.dispatchEvent(SceneControl.Event_LoadFinish, null);
		EngineHost.RunFrames(6, 0.1f);
		var loading = Scene.Get<GameObject>(typeof(LoadingUIMgr), "loading");
		Assert.True(loading.activeSelf && Up(typeof(UITipMount), "tips", UITipId.ScoreTask));
		EngineHost.RunFrames(26, 0.1f);
		Assert.True(!loading.activeSelf && Current() == null);
		EngineHost.RunFrames(10, 0.1f);
		Assert.NotNull(Current().GetComponent<CopyrightWindow>());
		((UIControlHuluwa)Scene.Get<IUIControl>(ui, "control")).RemoveEvents();
	}

	[Fact]
	public void CopyrightRefusedThenContinues()
	{
		Scene.Reset();
		Resources.Load("Huluwa/PluginActive");
		Prefab("Dota_NewMainWindow", "Notice", "giftDlg");
		CopyrightPrefab();
		var control = new UIControlHuluwa();
		control.Init();
		control.RegistEvents();
		UIWindowMount.Create();
		UIDlgMount.Create();
		var nodes = new List<object>();
		GlobalDispatcher.registEvent("GameNode", e => nodes.Add(e.getObject()));
		// PlayerData is loaded at the start of each pass and saved at its end, and the GameNode
		// events collected over both passes must be NewUser then EnterGame.
		for (int launch = 0; launch < 2; launch++)
		{
			PlayerData.Load("Huluwa");
			var go = UIWindowMount.ChangeWindow(UIWindowId.Copyright, null);
			var window = go.GetComponent<CopyrightWindow>();
			window.handleOnContinue();
			// Continuing before consent toasts "-1" and keeps the window up for 20 frames.
			Assert.Equal("-1", BlendIAP.instance.lastToast);
			EngineHost.RunFrames(20, 0.1f);
			Assert.True(go.activeSelf);
			Scene.Set(typeof(CopyrightWindow), "copyRight", true);
			window.handleOnContinue();
			EngineHost.RunFrames(11, 0.1f);
			// Once consent is given, the window closes within 11 frames, the notice dialog is up
			// and the main window is current.
			Assert.True(go == null && Up(typeof(UIDlgMount), "dlgs", UIDlgId.Notice) && Current().name == "Dota_NewMainWindow(Clone)");
			PlayerData.CheckSave();
		}
		Assert.Equal(new object[] { GameNode.NewUser, GameNode.EnterGame }, nodes);
		Assert.True(Up(typeof(UIDlgMount), "dlgs", UIDlgId.Gift));
		control.RemoveEvents();
	}

	[Fact]
	public void LimitlessBtnOpensEndlessPrePlay()
	{
		Scene.Reset();
		Scene.LoadConfig();
		new UIControlHuluwa().Init();
		Prefab("Dota_NewPrepareWindow");
		StageManager.Instance.prepareStageIndex = 7;
		Scene.Make<LimitlessBtn>().handleOnClick();
		// Whatever index was prepared before, 7 here, is replaced by the configured endless stage
		// index.
		Assert.Equal(SysConfig.Instance.IdMap_EndlessStageIndex, StageManager.Instance.prepareStageIndex);
		Assert.Equal("Dota_NewPrepareWindow(Clone)", Current().name);
	}

	[Fact]
	public void RankListRows()
	{
		Scene.Reset();
		Scene.LoadConfig();
		RoleManager.Instance.GenerateAvatarList();
		var list = Scene.Make<UIRankInfoList>();
		// Rows start at y 200 and step down by 50.
		Scene.Set(Scene.Set(list, "startHeigh", 200), "heigh", 50);
		var info = Scene.Make<SubUIRankInfo>("row", list.transform);
		info.gameObject.SetActive(false);
		UILabel Label() => Scene.Make<UILabel>(null, info.transform);
		UISprite Sprite() => Scene.Make<UISprite>(null, info.transform);
		(info.RankLabel, info.AvatarName, info.Score) = (Label(), Label(), Label());
		(info.GoldMedal, info.SilverMedal, info.BronzeMedal, info.RoleIcon, info.Other, info.MyBack) = (Sprite(), Sprite(), Sprite(), Sprite(), Sprite(), Sprite());
		Scene.Set(list, "itemTemplate", info.gameObject);
		LadderRowInfo Info(int rank, int role) => new LadderRowInfo { Rank = rank, Role = role };
		// Four rows are expected: the two ranked ones, a row for the player showing rank 4 and
		// score 50, and the extra row, whose unknown role 99 gives the sprite XXXX.
		list.SetParam(new List<LadderRowInfo> { Info(1, 0), Info(2, 1) }, 2, 4, 50, new List<LadderRowInfo> { Info(5, 99) });
		// Child 0 is the inactive template, so row i is child i + 1.
		SubUIRankInfo Row(int i) => list.transform.GetChild(i + 1).GetComponent<SubUIRankInfo>();
		for (int i = 0; i < 4; i++) Assert.True(Row(i).transform.localPosition.y == 200 - 50 * i && Up(Row(i)));
		SubUIRankInfo me = Row(2);
		// This local Up hides the class's Up inside the test, so every Up call here takes a
		// component.
		bool Up(Component widget) => widget.gameObject.activeSelf;
		// Rank 1 shows a gold medal in place of its label, rank 2 shows silver, and the player's
		// row shows its label and highlight without a medal.
		Assert.True(Up(Row(0).GoldMedal) && !Up(Row(0).RankLabel) && Up(Row(1).SilverMedal) && Up(me.RankLabel) && Up(me.MyBack) && !Up(me.GoldMedal));
		Assert.Equal(new[] { "4", "50", "Role_Yellow" }, new[] { me.RankLabel.text, me.Score.text, me.RoleIcon.spriteName });
		Assert.Equal("XXXX", Row(3).RoleIcon.spriteName);
		list.SetParam(null, 0, 3, 5, null);
		EngineHost.RunFrame(0.1f);
		Assert.Equal(2, list.transform.childCount);
		// The second call leaves only the template plus one row after a frame, and that row, rank
		// 3, shows bronze.
		Assert.True(Up(Row(0).BronzeMedal));
	}
}
