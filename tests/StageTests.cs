/*
 * Tests the stage flow: game start listeners and the first window, the player's speed schedule,
 * kicking the ball into the boss, and the chain of windows when a stage ends. Fresh reloads config
 * and clears the stage callbacks. SetupUI also registers a prefab for every window and the
 * kill-boss tip, and records each window change into the static shown list.
 */
using System.Collections.Generic;
using ConfigConst;
using UnityEngine;
using Xunit;
using W = UIWindowId;

public class StageTests
{
	class Probe : IOneByOne
	{
		/// <summary>
		/// Set when the start-up chain reaches this listener; Execute calls CallNext so the chain
		/// goes on past it.
		/// </summary>
		public bool ran;
		public int priority => 20;
		public void Execute(IteratorOneByOne it) { ran = true; it.CallNext(); }
	}

	static List<W> shown = new List<W>();
	static StageManager stages => StageManager.Instance;

	static void Fresh()
	{
		Scene.Reset();
		Scene.LoadConfig();
		stages.onStageStart = null;
		stages.onStageEnd = null;
	}

	static UIControlHuluwa SetupUI()
	{
		Fresh();
		var ui = new UIControlHuluwa();
		ui.Init();
		ui.RegistEvents();
		// Subscribed before shown is cleared, so only the windows opened by the test itself are
		// recorded.
		UIControl.onWindowChange += id => shown.Add(id);
		shown.Clear();
		foreach (string name in new List<string>(UIControl.sWindows.Values) { "killboss_tip" })
			EngineHost.AddAsset("Huluwa/UI/" + name, EngineHost.NewPrefab(name));
		UIWindowMount.Create();
		UITipMount.Create();
		return ui;
	}

	[Fact]
	public void StartGameListener()
	{
		var ui = SetupUI();
		Scene.Make<CameraAnim>();
		var probe = new Probe();
		SceneManager.Instance.startGameListeners.Add(probe);
		stages.prepareStageIndex = 2;
		SceneManager.Instance.StartGame();
		SceneManager.Instance.startGameListeners.Remove(probe);
		Assert.True(probe.ran);
		EngineHost.RunFrames(3, 0.25f);
		// After 0.75 s no window has opened; the Running window appears in the frame that reaches
		// 1 s.
		Assert.Empty(shown);
		EngineHost.RunFrame(0.25f);
		Assert.Equal(new[] { W.Running }, shown);
		ui.RemoveEvents();
	}

	[Fact]
	public void PlayerSpeed()
	{
		Fresh();
		var schedule = SysConfig.Instance.SpeedTimeConfig;
		schedule.Effective = true;
		schedule.InitSpeed = 5;
		schedule.listSpeedTime.Clear();
		// Speed steps of 2, 20 and 40 start at 1, 10 and 20 seconds.
		foreach (int start in new[] { 1, 10, 20 })
			schedule.listSpeedTime.Add(new SpeedTimeConfig.SpeedTime { TimeStart = start, Speed = start * 2 });
		var driving = Scene.Make<SimDriving>();
		EngineHost.RunFrames(2, 0.25f);
		// After 0.5 s, before the first step, the initial speed 5 holds.
		Assert.Equal(5f, driving.GetCurrentSpeed());
		EngineHost.RunFrames(58, 0.25f);
		// 60 frames of 0.25 s reach 15 s, which falls in the step that starts at 10 s, so the
		// speed is 20.
		Assert.Equal(20f, driving.GetCurrentSpeed());
		stages.startStage();
		EngineHost.RunFrame(0.25f);
		// Starting a stage restarts the schedule from its initial speed.
		Assert.Equal(5f, driving.GetCurrentSpeed());
		schedule.Effective = false;
		SceneGen.Instance.config.Deserialize();
		SceneGen.Instance.currentRoadClip = 2;
		EngineHost.RunFrame(0.25f);
		// With the schedule off, speed comes from the current road clip in the scene config.
		Assert.Equal(SceneGen.Instance.GetCurrentRoadClipSpeed(), driving.GetCurrentSpeed());
	}

	[Fact]
	public void KickBall()
	{
		Fresh();
		var driving = Scene.Make<SimDriving>();
		var pelvis = new GameObject().transform;
		Scene.Set(driving, "pelvis", pelvis);
		int kicks = 0;
		driving.onKickBall += () => kicks++;
		var boss = Scene.Make<BossBehaviour>();
		var target = Scene.Make<BoxCollider>("target", boss.transform);
		target.transform.localPosition = new Vector3(0, 0, 60);
		Scene.Set(boss, "targetCollider", target).roleData.HP = 3;
		RoleData killed = null;
		SceneManager.Instance.onBossKilled = data => killed = data;
		var obstacle = Scene.Set(Scene.Make<Obstacle>(), "Attack", 3);
		var ball = Scene.Make<KickBall>("ball", obstacle.transform);
		ball.ExplodeEffect = EngineHost.NewPrefab("boom");
		ball.transform.localPosition = new Vector3(0, 0, 10);
		EngineHost.RunFrame(0.02f);
		Assert.Equal(0, kicks);
		// The pelvis at z 9 comes within reach of the ball at z 10 and kicks it.
		pelvis.localPosition = new Vector3(0, 0, 9);
		for (int i = 0; i < 100 && obstacle.gameObject.activeSelf; i++)
		{
			EngineHost.RunFrame(0.02f);
			// The flying ball never passes the boss target at z 60.
			Assert.True(ball.transform.position.z <= 60);
		}
		Assert.Equal(1, kicks);
		Assert.False(obstacle.gameObject.activeSelf);
		// An obstacle Attack of 3 against boss HP 3 leaves 0 and reports the kill.
		Assert.Equal(0, boss.roleData.HP);
		Assert.Same(boss.roleData, killed);
		Assert.Null(BossBehaviour.Instance);
		Assert.True(boss.gameObject.activeSelf && target.transform.Find("boom(Clone)").gameObject.activeSelf);
		var lone = Scene.Make<KickBall>("ball", Scene.Make<Obstacle>().transform);
		EngineHost.RunFrame(0.02f);
		// With no boss instance left, a new ball turns itself off in its first frame.
		Assert.False(lone.gameObject.activeSelf);
	}

	[Fact]
	public void UIControlHuluwaStageEndAndStart()
	{
		var ui = SetupUI();
		// Each value below triggers one result window: running 250.7 beats the best of 100, plus a
		// buffered role, an unclaimed award and collected treasures.
		UserInfo.EndlessScore = 100;
		SceneManager.Instance.RunningScore_BeforeBuff = 250.7f;
		UnLockRoleSystem.Instance.roleBuffer.Add(3);
		WeeklyCollectSystem.Instance.unclaimedAwards = 1;
		CollectAndOpenTreasure.Instance.collectedTreasures = 2;
		StageConfig.Instance.stages.Add(new StageInfo { ID = 7 });
		stages.prepareStageIndex = 3;
		stages.startStage();
		Assert.Equal(new[] { W.Running }, shown);
		stages.onStageEnd(3, true);
		var windows = Scene.Get<Dictionary<W, GameObject>>(typeof(UIWindowMount), "windows");
		var order = new[] { W.Running, W.NewRecord, W.UnlockRoleWindow, W.MissionAwardWindow, W.TreasureWindow, W.Result };
		// Each window opens only after the one before it is hidden: hiding window i-1 brings up
		// window i.
		for (int i = 2; i < order.Length; i++)
		{
			Assert.Equal(order[..i], shown);
			windows[order[i - 1]].SetActive(false);
		}
		Assert.Equal(order, shown);
		// The result window receives true as its parameter.
		Assert.Equal(true, windows[W.Result].GetComponent<UINewDlg>().mParam.GetObject());
		Assert.True(stages.HasPassedStage(7) && !stages.HasPassedStage(3));
		UnLockRoleSystem.Instance.roleBuffer.Clear();
		WeeklyCollectSystem.Instance.unclaimedAwards = 0;
		SceneManager.Instance.onBossKilled(new RoleData());
		// Killing the boss shows the kill-boss tip.
		Assert.True(Scene.Get<Dictionary<UITipId, GameObject>>(typeof(UITipMount), "tips")[UITipId.KillBoss].activeSelf);
		ui.RemoveEvents();
	}
}
