/*
 * Bootstraps the game scene: Awake registers the singleton and loads saved player data, and Start
 * then runs the loading steps in a fixed order. After loading it announces that loading has
 * finished, starts the server update check and opens the network. Update saves player data when
 * needed. A heartbeat asks for server time while connected, and resuming after a pause of 30
 * minutes or more reloads the loading scene.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameDefine;
using UMGameAnalyticsLibForAndroid;
using DataTable;
using Debugger = Engine.Utility.Log.Debugger;

public class SceneControl : MonoBehaviour {
    static SceneControl s_instance;
	public VersionFile LocalVersionFile;
	public bool TestUpdate = false;
    public bool directRun = true;

    public static readonly string Event_LoadFinish = "Event_Game_LoadFinish";
    public static readonly string Key_OpenDebugLog = "Key_OpenDebugLog";

	public static SceneControl Instance{ get{ return s_instance; } }


    public enum Game
    {
        Dota,
        Doraemon,
        Huluwa,
        HuluwaSpare,
        Size,
    }

    public static class GameNameTool
    {
        static Dictionary<Game, string> editorConfig = new Dictionary<Game, string>
        {
            { Game.Dota, "Dota" },
            { Game.Doraemon, "Doraemon" },
            { Game.Huluwa, "Huluwa" },
            { Game.HuluwaSpare, "HuluwaSpare" },
        };

        /// <summary>
        /// HuluwaSpare maps to "Huluwa" here, so Awake loads the same saved player data for both
        /// games.
        /// </summary>
        static Dictionary<Game, string> commonConfig = new Dictionary<Game, string>
        {
            { Game.Dota, "Dota" },
            { Game.Doraemon, "Doraemon" },
            { Game.Huluwa, "Huluwa" },
            { Game.HuluwaSpare, "Huluwa" },
        };

        public static string GetEditorConfigName(Game game)
        {
            // Game.Size has no entry, so passing it throws KeyNotFoundException.
            return editorConfig[game];
        }

        public static string GetCommonName(Game game)
        {
            return commonConfig[game];
        }
    }

	void Awake () 
	{
		s_instance = this;
        PlayerData.Load(GameNameTool.GetCommonName(Global.Instance.GameName));
        // Debug builds always log, whatever flag is stored.
        Debugger.EnableLog = PlayerData.GetBool(Key_OpenDebugLog, false) || Debug.isDebugBuild;
        UserInfo.ReadPlayerData();
        Global.Instance.uiEventListener = UIEventListener.Get(gameObject);
        UICamera.genericEventHandler = this.gameObject;
	}

    void Update()
    {
        PlayerData.CheckSave();

        UIGapTipBtn.OnUpdate(Global.AnyInput());
    }

	IEnumerator Start ()
	{
		AssetBundleManager.Instance.LoadLocalVersionInfo(LocalVersionFile);

		// Waiting here means the config list is fully loaded before the avatar list and scene data
		// are built from it.
		yield return StartCoroutine(Global.Instance.setupMgr.StartLoadingConfigList_Coroutine());

        RoleManager.Instance.GenerateAvatarList();
        yield return null;

        SceneGen.Instance.config.Deserialize();
        SceneGen.Instance.roleList.Deserialize();
        yield return null;

        // Sent only after all data above is deserialized, so listeners can rely on it; directRun
        // travels as the event payload.
        GlobalDispatcher.dispatchEvent(Event_LoadFinish, Events.create(directRun));

        yield return null;

        StartCoroutine(AssetBundleManager.Instance.CheckServerUpdate());

        SetupNetwork();
	}

    void SetupNetwork()
    {
        // The ready flag is set before TryConnection is called.
        SocketDriver.IsReadyForConnection = true;
        Singleton<SocketDriver>.instance.TryConnection();
        
        NetRoutine.CheckNetEndlessScore();
        NetRoutine.UpdateScoreMissionID();
        CollectRank.instance.QueryCollectList();
        CollectRank.instance.UploadAddCollectCount();
        Arena.instance.QueryArenaEvent();

        StartCoroutine(Heartbeat_Coroutine());
    }

    IEnumerator Heartbeat_Coroutine()
    {
        while (true)
        {
            if (Singleton<SocketDriver>.instance.IsConnected())
            {
                var waitPacket = new SocketDriver.WaitPacket();
                // The RPC is awaited before the 25-second wait, so each cycle lasts 25 seconds
                // plus the RPC time.
                yield return Instance.StartCoroutine(Singleton<SocketDriver>.instance.RPC_Coroutine(OptCode.RequestServerTime_C2S, null, waitPacket, 5));
            }

            yield return new WaitForSeconds(25);
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (!pauseStatus)
        {
            // MinValue means no pause has been recorded yet.
            if (DateTime.MinValue == Global.Instance.loseFocusTime)
            {
                return;
            }

            DateTime now = DateTime.Now;
            DateTime past = Global.Instance.loseFocusTime;
            var timeSpan = now - past;

            // The cast truncates, so 29.9 minutes becomes 29 and does not restart. Abs also
            // restarts when the clock moved back 30 minutes or more.
            if (Math.Abs((int)timeSpan.TotalMinutes) >= 30)
            {
                RestartGame();
            }
        }
        else
        {
            Global.Instance.loseFocusTime = DateTime.Now;
        }
    }

    void RestartGame()
    {
        Application.LoadLevel("loading");
    }

}
