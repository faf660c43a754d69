/*
 * Runs the arena ladder feature against an in-process GameServer on a loopback port. StartGame
 * resets the scene and starts a server whose event began a day before `now`, stops ranking two
 * days after it and stops awarding nine days after it. It then waits until the client has sent its
 * seven start-up requests and has an active event. Tests move time by setting the server's clock
 * and pumping one-second frames until the client's arena state follows. Until polls frame by frame
 * with short sleeps because the server answers on its own threads, and Build fills dialog fields
 * by reflection so that dialogs work without prefabs.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using DotaProto;
using NSArena;
using UnityEngine;
using Xunit;
using static GameDefine.OptCode;

public class ArenaTests
{
	/// <summary>
	/// Captured once, so Time() offsets in the event and the Clock() settings in every test measure
	/// days from the same instant.
	/// </summary>
	static readonly DateTime now = DateTime.Now;
	GameServer server;
	UILeftTime left;
	UIAwardButton button;

	void StartGame()
	{
		Scene.Reset();
		Arena.ActiveEvent = null;
		Arena.LadderInfo = null;
		// Two award tiers: ranks up to 3 carry no reward, and ranks up to 30 give 5 jewels and 100
		// coins; RealAwardUpRank 3 matches the first tier. The rule text asserted later is built
		// from 20, 3 and 30.
		server = new GameServer(new ArenaInfo
		{
			RankDisplayCount = 20, RealAwardUpRank = 3, StartTime = Time(-1), RankEndTime = Time(2), AwardEndTime = Time(9),
			Award = { new RankAward { UpRank = 3 }, new RankAward { UpRank = 30, Jewel = 5, Coin = 100 } }
		});
		// Port 0 lets the system pick a free port, and the port the server really got is given to
		// the client settings before SceneControl connects.
		ServerSetting.Instance.port = server.Start(0);
		Scene.Make<SceneControl>();
		// Seven is the length of the start-up request sequence that
		// SceneControlSetsUpNetworkAndHeartbeat checks in order.
		Until(() => server.Received.Length == 7 && Arena.ActiveEvent != null);
	}

	static SocketDriver Driver { get { return Singleton<SocketDriver>.instance; } }
	static TimeConfig Time(double days) { return GameServer.DateTimeToTimeConfig(now.AddDays(days)); }
	static void Frames(int count, float deltaTime = 0.02f) { EngineHost.RunFrames(count, deltaTime); }
	int TimeRequests { get { return server.Received.Count(c => c == RequestServerTime_C2S); } }

	static void Until(Func<bool> done)
	{
		// Up to 500 rounds of one 20 ms frame plus a 2 ms sleep, then a hard assert, then one more
		// frame after the condition holds before the caller inspects the scene.
		for (int i = 0; i < 500 && !done(); i++, Thread.Sleep(2)) Frames(1);
		Assert.True(done());
		Frames(1);
	}

	void Clock(double days, Arena.State state)
	{
		server.Now = now.AddDays(days);
		// 26 one-second frames are enough for a heartbeat time request, as the heartbeat test
		// shows: a third request has not come after 24 frames but does after 26. The client learns
		// the new server time this way.
		Frames(26, 1f);
		Until(() => Arena.QueryState() == state);
	}

	static void Upload(int userID, int score)
	{
		// The "P" + id name is what CatchingIconChasesNextRival expects to see on the icon, for
		// example "P101".
		Driver.Send(UploadCollectCount_C2S, new LadderRowInfo { UserID = userID, AvatarName = "P" + userID, Score = score });
	}

	// Fills empty serialized fields as a prefab would.
	static T Build<T>(T owner, Transform parent)
	{
		// DeclaredOnly restricts this to fields the type itself declares, so inherited engine
		// fields are left alone.
		foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		{
			Type t = f.FieldType;
			bool engine = t.IsSubclassOf(typeof(UnityEngine.Object));
			// Fields that already hold a value are kept. A plain type is only created when it is
			// marked [Serializable], mirroring what the editor would serialize.
			if (f.GetValue(owner) != null || !engine && !t.IsDefined(typeof(SerializableAttribute), false)) continue;
			// Engine types become components on a new GameObject named after the field and placed
			// under parent. A GameObject field gets a UIWidget host, and a UITweener field gets a
			// TweenScale.
			object part = !engine ? Activator.CreateInstance(t) : typeof(Scene).GetMethod("Make")
				.MakeGenericMethod(t == typeof(GameObject) ? typeof(UIWidget) : t == typeof(UITweener) ? typeof(TweenScale) : t).Invoke(null, new object[] { f.Name, parent });
			var behaviour = part as Behaviour;
			// Only types from the game's own assembly are filled in recursively, under the new
			// component's transform, or under parent when the part is not a Behaviour.
			if (t.Assembly == typeof(ArenaDlg).Assembly) Build(part, behaviour ? behaviour.transform : parent);
			// For a GameObject field the host's GameObject is stored, not the UIWidget made for
			// it.
			f.SetValue(owner, t == typeof(GameObject) ? behaviour.gameObject : part);
		}
		return owner;
	}

	/// <summary>
	/// Builds the expected localized text; for example, C("MyRank", 11) formats the
	/// CollectRank_MyRank entry with 11.
	/// </summary>
	static string C(string key, params object[] args) { return string.Format(Localization.Get("CollectRank_" + key), args); }
	static string Text(object owner, string field) { return Scene.Get<UILabel>(owner, field).text; }
	static bool Shown(object owner, string field) { return Scene.Get<GameObject>(owner, field).activeSelf; }
	/// <summary>
	/// Ranks(8, 10) gives "8,9,10", matching how Rows joins rank labels.
	/// </summary>
	static string Ranks(int from, int to) { return string.Join(",", Enumerable.Range(from, to - from + 1)); }

	[Fact]
	public void SceneControlSetsUpNetworkAndHeartbeat()
	{
		StartGame();
		Assert.Equal(new[] { UploadEndlessScore_C2S, RequestServerTime_C2S, QueryLadder_C2S, UploadCollectCount_C2S, QueryArenaEvent_C2S, RequestServerTime_C2S, QueryBundleVersion_C2S }, server.Received);
		// After 24 one-second frames only the two start-up time requests exist; two more seconds
		// bring the third heartbeat.
		Frames(24, 1f);
		Assert.Equal(2, TimeRequests);
		Frames(2, 1f);
		Until(() => TimeRequests == 3);
		server.Stop();
		// Sixty seconds of frames with the server gone leave the driver disconnected. Restarting
		// on a new free port and calling TryConnection must bring the heartbeat back.
		Frames(60, 1f);
		Assert.False(Driver.IsConnected());
		ServerSetting.Instance.port = server.Start(0);
		Driver.TryConnection();
		Frames(26, 1f);
		Until(() => TimeRequests == 4);
	}

	[Fact]
	public void ArenaButtonShowsWhileEventActive()
	{
		StartGame();
		GameObject shown = Scene.Make<UIButton>("btn", Scene.Make<ArenaButton>().transform).gameObject;
		Frames(1);
		Assert.True(shown.activeSelf);
		// Day 10 is past AwardEndTime (day 9), so the event has ended and the button hides. Day
		// 3.5 lies between RankEndTime (day 2) and AwardEndTime, so it is in the awarding state
		// and the button shows again.
		Clock(10, Arena.State.AlreadyEnded);
		Assert.False(shown.activeSelf);
		Clock(3.5, Arena.State.Awarding);
		Assert.True(shown.activeSelf);
	}

	ArenaDlg Dialog()
	{
		var dlg = Build(Scene.Make<ArenaDlg>(), null);
		Scene.Get<UIScrollView>(dlg, "scroll").gameObject.AddComponent<UIPanel>();
		left = Scene.Get<UILeftTime>(dlg, "leftTime");
		button = Scene.Get<UIAwardButton>(dlg, "awardBtn");
		// The loading indicator hides once the ladder reply has been applied; every later check of
		// rows and labels relies on that.
		Until(() => !Shown(dlg, "loading"));
		return dlg;
	}

	static string Rows(ArenaDlg dlg)
	{
		return string.Join(",", Scene.Get<System.Collections.Generic.List<UIFestivalItem>>(dlg, "itemList").Select(item => Text(item, "rankLabel")));
	}

	string Countdown { get { return Text(left, "leftTiem"); } }

	[Fact]
	public void ArenaDlgShowsLadderAndAwards()
	{
		StartGame();
		Upload(UserInfo.UserID, 895);
		var dlg = Dialog();
		dlg.handleOnGet();
		Assert.NotNull(dlg.GetComponentInChildren<UIFestrivlPlayerInfo>());
		dlg.hanleOnRule();
		Assert.Equal(C("Rule", 20, 3, 30), Text(dlg.GetComponentInChildren<UIArenaRuleDlg>(), "rule"));
		// Players 101 to 130 score 990 down to 700. Ten of them beat 895, so the player ranks 11.
		// Leading ranks 1–10 plus the window 8–14 around rank 11 (skip 11-1-3 = 7, take 7) show as
		// ranks 1 to 14.
		for (int i = 1; i <= 30; i++) Upload(100 + i, 1000 - 10 * i);
		dlg = Dialog();
		Assert.Equal((Ranks(1, 14), C("MyRank", 11), C("Days", 1), false), (Rows(dlg), Text(dlg, "myRank"), Countdown, Shown(button, "btnGet") || Shown(button, "btnHasGot")));
		// Fifteen players above 2000 push the player down to rank 26. The window skips 26-1-3 = 22
		// rows and shows ranks 23–29 after the leading ten, with one empty rank label between the
		// two groups.
		for (int i = 1; i <= 15; i++) Upload(200 + i, 2000 + i);
		dlg = Dialog();
		Assert.Equal((Ranks(1, 10) + ",," + Ranks(23, 29), C("NoAward")), (Rows(dlg), Text(dlg, "myRank")));
		// Day -2 is before StartTime (day -1), so the arena state is None.
		Clock(-2, Arena.State.None);
		Assert.Equal(C("Wait"), Countdown);
		Clock(10, Arena.State.AlreadyEnded);
		Assert.Equal(C("Over"), Countdown);
		Clock(3.5, Arena.State.Awarding);
		dlg = Dialog();
		// At day 3.5, 5.5 days remain before AwardEndTime, and the tip shows 5.
		Assert.Equal((C("AwardTip_Day", 5), true), (Countdown, Shown(button, "btnGet")));
		// With the server clock past awarding, the server refuses the claim and does not record
		// it, so the get button stays shown and the later claim can still succeed.
		server.Now = now.AddDays(10);
		dlg.handleOnGet();
		Until(() => Shown(button, "btnGet"));
		server.Now = now.AddDays(3.5);
		// Rank 26 is above RealAwardUpRank 3 and within the 30 tier, so the claim pays 5 jewels
		// and 100 coins.
		dlg.handleOnGet();
		Until(() => JewelMgr.Instance.jewel == 5);
		Assert.Equal((100, true), (GoldMgr.Instance.coins, Shown(button, "btnHasGot")));
		server.Stop();
		Assert.True(Shown(Dialog(), "networkError"));
	}

	[Fact]
	public void CatchingIconChasesNextRival()
	{
		StartGame();
		UserInfo.EndlessScore = 650;
		UserInfo.AvatarName = "Me";
		Upload(101, 500);
		Upload(102, 800);
		var go = new GameObject();
		// The object is inactive while Build fills the icon's fields, so the component sees a
		// complete set of fields when it is activated.
		go.SetActive(false);
		var icon = Build(go.AddComponent<CatchingIcon>(), go.transform);
		go.SetActive(true);
		int asked = 0;
		GlobalDispatcher.registEvent("Key_ShowNextCatching", e => asked++);
		icon.StartCoroutine(Arena.instance.QueryArenaLadder_Coroutine(result => { }));
		Until(() => Arena.LadderInfo != null);
		SceneManager.Instance.RunningScore_BeforeBuff = 450;
		StageManager.Instance.onStageStart = null;
		StageManager.Instance.startStage();
		Frames(1);
		Func<object> shown = () => (Text(icon, "sourceLabel"), Text(icon, "nameLabel"), Text(icon, "scoreLabel"), asked);
		// Running score 450 against rival P101's 500 leaves a gap of 50; the rival with 800 is not
		// the next one to catch.
		Assert.Equal((Localization.Get("SourceArena"), "P101", "50", 1), shown());
		SceneManager.Instance.RunningScore_BeforeBuff = 520;
		Frames(5);
		// At 520 the gap shown is 0, and the icon asks again for the next rival.
		Assert.Equal((Localization.Get("SourceArena"), "P101", "0", 2), shown());
		Scene.Get<UITweener>(icon, "FadeOut_PosTweener").SetOnFinished(icon.Emerge);
		Frames(60);
		// Once the fade-out tween ends and Emerge runs, the icon shows the player's own best of
		// 650, which is 130 ahead of 520.
		Assert.Equal((Localization.Get("SourceSelf"), "Me", "130", 2), shown());
		GlobalDispatcher.dispatchEvent("Key_ShowNextCatching", Events.create("not a rival"));
		Frames(60);
		// An event whose payload is not a ladder row hides the icon panel.
		Assert.False(icon.Panel.activeSelf);
	}
}
