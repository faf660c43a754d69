using System;
using System.IO;
using System.Reflection;
using System.Threading;
using DataTable;
using DotaProto;
using UnityEngine;

// The start: does the engine's part of a launch and no more. It builds the objects that the engine would load from the
// launch scene and the prefabs on the start path, runs frames, presses the copyright window's continue and prints what
// happened.
public class Program
{
	public static void Main()
	{
		Application.persistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");
		DateTime now = DateTime.Now;
		// The event started a day ago, stops ranking in two days and stops awarding in four, so
		// Arena.StateAt at the current time gives Ranking.
		var server = new GameServer(new ArenaInfo
		{
			Headline = "Spring Arena", RankDisplayCount = 20, RealAwardUpRank = 3,
			StartTime = GameServer.DateTimeToTimeConfig(now.AddDays(-1)),
			RankEndTime = GameServer.DateTimeToTimeConfig(now.AddDays(2)),
			AwardEndTime = GameServer.DateTimeToTimeConfig(now.AddDays(4)),
			Award = { new RankAward { UpRank = 3 }, new RankAward { UpRank = 30, Jewel = 5, Coin = 100 } },
		});
		// The port is stored in ServerSetting before any frame runs.
		ServerSetting.Instance.port = server.Start(0);
		Console.WriteLine("Game server stand-in on 127.0.0.1:" + ServerSetting.Instance.port);

		GameObject sceneStart = EngineHost.NewPrefab("Huluwa_SceneStart");
		// The start prefab carries the SceneControl with the version file from Resources, whose
		// BundleVersion is printed later.
		sceneStart.AddComponent<SceneControl>().LocalVersionFile = Resources.Load<VersionFile>("Huluwa/VersionFile");
		EngineHost.AddAsset("Huluwa/prefab/Huluwa_SceneStart", sceneStart);
		GameObject copyright = Prefab("CopyRightWindow");
		var logo = new GameObject("logo");
		logo.transform.parent = copyright.transform;
		var fade = new GameObject("fade");
		fade.transform.parent = copyright.transform;
		var window = copyright.AddComponent<CopyrightWindow>();
		Set(window, "logo", logo.AddComponent<UITexture>());
		Set(window, "alphaTween", fade.AddComponent<TweenScale>());
		foreach (string name in new[] { "Loading", "BeginStory", "Dota_NewMainWindow", "scoreTaskTip", "Notice" })
			Prefab(name);
		var logoWidget = new GameObject("logo");
		logoWidget.transform.parent = Prefab("Logo").transform;
		logoWidget.AddComponent<UIWidget>();

		var camera = new GameObject("LaunchCamera");
		// LaunchCamera is added while the object is inactive, so its non-public game field is set
		// before the component is enabled by SetActive(true).
		camera.SetActive(false);
		Set(camera.AddComponent<LaunchCamera>(), "game", SceneControl.Game.Huluwa);
		camera.SetActive(true);
		// Keeps the previous handler and calls it after logging, so the existing window-change
		// behaviour still runs.
		System.Action<UIWindowId> change = UIControl.onWindowChange;
		UIControl.onWindowChange = id => { Console.WriteLine("Window " + id + " opens"); change(id); };
		GlobalDispatcher.registEvent(SceneControl.Event_LoadFinish, e => Console.WriteLine("Config tables, avatars and scene data loaded"));

		CopyrightWindow shown = null;
		for (int frame = 0; frame < 200 && shown == null; frame++)
		{
			Frame();
			shown = UnityEngine.Object.FindObjectOfType<CopyrightWindow>();
		}
		Console.WriteLine("At " + Time.time.ToString("F1") + " s the copyright window is up: " + (shown != null));
		Console.WriteLine(Global.Instance.GameName + ", first launch: " + Global.Instance.IsFirstLaunchGame + ", bundle "
			+ SceneControl.Instance.LocalVersionFile.BundleVersion + ", arena event active: " + Arena.HasActiveEvent()
			+ ", connected: " + Singleton<SocketDriver>.instance.IsConnected());
		Console.WriteLine("Pressing continue");
		shown.handleOnContinue();
		// 30 frames give 3 s of engine time before checking whether the window is still up.
		for (int frame = 0; frame < 30; frame++) Frame();
		Console.WriteLine("Copyright window still up: " + (UnityEngine.Object.FindObjectOfType<CopyrightWindow>() != null)
			+ ", last toast: " + com.plugin.blendiap.BlendIAP.instance.lastToast);
		server.Stop();
	}

	static void Frame()
	{
		// Engine time advances a fixed 0.1 s per call; the 2 ms sleep is real time only.
		EngineHost.RunFrame(0.1f);
		Thread.Sleep(2);
	}

	static GameObject Prefab(string name)
	{
		GameObject prefab = EngineHost.NewPrefab(name);
		// Registered as Huluwa/UI/ plus the name, so a lookup of that path finds this prefab.
		EngineHost.AddAsset("Huluwa/UI/" + name, prefab);
		return prefab;
	}

	static void Set(object target, string field, object value)
	{
		// The field must be a non-public instance field found on the target's runtime type;
		// otherwise GetField returns null and SetValue throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
