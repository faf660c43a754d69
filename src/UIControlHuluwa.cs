/*
 * Supplies the game's UI lookup tables and connects UI reactions to stage and scene events. Init
 * gives UIControl's static fields the window, tip and dialog name tables, the window groups and
 * the window-change handler. RegistEvents subscribes the stage-start, stage-end and boss-kill
 * callbacks and registers three sub-UI registrars, and RemoveEvents undoes both.
 * OnConfigLoadFinish starts a coroutine that creates the UI mounts one frame apart and then shows
 * the loading screen and the opening story. When a stage ends, a chain of windows is queued and
 * shown in order, with the result window always last.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class UIControlHuluwa : IUIControl
{
    /// <summary>
    /// Maps each window id to its name. CheckUIName reads this table, and Init hands the same
    /// dictionary instance to UIControl.sWindows, so both see the same entries.
    /// </summary>
    private static readonly Dictionary<UIWindowId, string> mWindowsName = new Dictionary<UIWindowId, string>{
        { UIWindowId.Home, "Dota_NewMainWindow" },
        { UIWindowId.PrePlay, "Dota_NewPrepareWindow" },
        { UIWindowId.Running, "Dota_NewRunnerWindow" },
        { UIWindowId.Result, "Dota_NewResultWindow" },
        {UIWindowId.StageSelect,"NewStageWindow"},
        {UIWindowId.StagePrePlay,"Dota_NewStagePrepareWindow"},
        {UIWindowId.NewRecord,"NewRecordWindow"},
        {UIWindowId.Mission,"MissionWindow"},
        {UIWindowId.Copyright,"CopyRightWindow"},
        {UIWindowId.TreasureWindow,"TreasureWindow"},
        {UIWindowId.UnlockRoleWindow, "UnlockRoleWindow"},
        {UIWindowId.MissionAwardWindow,"WeeklyMissionAwardWindow"},
        {UIWindowId.StoreWindow,"UIStoreWindow"},
        {UIWindowId.TopRun,"UITopRun"}

    };

    /// <summary>
    /// Maps each tip id to its name, and Init passes it to UIControl.sTips.
    /// </summary>
    private static readonly Dictionary<UITipId, string> mTipsName = new Dictionary<UITipId, string>{
        { UITipId.Accelerate, "accele_tip" },
        { UITipId.Boss, "boss_tip" },
        { UITipId.Score, "score_tip" },
        { UITipId.Pass, "pass_tip" },
        { UITipId.Text, "general_tip" },
        { UITipId.Spurt, "spurt_tip" },
        { UITipId.Task, "taskProc_tip" },
        { UITipId.Guide, "Guide_tip" },
        { UITipId.AchieveTip, "Achieve_tip"},
        { UITipId.KillBoss,"killboss_tip"},
        {UITipId.PublicKeyCheck, "PublicKeyCheck_tip"},
        {UITipId.ScoreMission, "scoreMissionTip"},
        {UITipId.ScoreTask, "scoreTaskTip"},
        {UITipId.ScoreMissionAward,"scoreMissionAwardTip"},
        {UITipId.BuyItemSuccess,"BuyItemSuccessTip"},
        {UITipId.BuyRandomItemSuccess,"BuyRandomItemTip"},
        {UITipId.RoleUnlockTip,"RoleUnlockTip"},
    };

    /// <summary>
    /// Holds no ids, so UIControl.sTipArr receives an empty array rather than null.
    /// </summary>
    private static readonly UITipId[] tipList = new UITipId[]{};

    /// <summary>
    /// Maps each dialog id to its name, and Init assigns it to UIControl.sDlgs.
    /// </summary>
    private static readonly Dictionary<UIDlgId, string> sDlgs = new Dictionary<UIDlgId, string>(){
        { UIDlgId.Select, "SelectDlg" },
        { UIDlgId.Select1, "SelectDlg1" },
        { UIDlgId.Select2, "SelectDlg2" },
        { UIDlgId.Info, "InfoDlg" },
        { UIDlgId.Guide, "GuideDlg" },
        { UIDlgId.UpdateTip, "UpdateTipDlg" },
        { UIDlgId.UIDemoEquips, "DemoEquipsDlg" },
        { UIDlgId.CommonSkill, "CommonSkillDlg" },
        { UIDlgId.RoleSkill, "RoleSkillDlg" },
        { UIDlgId.GiftCode, "GiftCodeDlg" },
        { UIDlgId.NewSetting, "NewSettingDlg" },
        { UIDlgId.QuickMenu, "quickMenu" },
        { UIDlgId.AwardInfo, "AwardInfo" },
        { UIDlgId.Gift, "giftDlg" },
        { UIDlgId.Web, "WebAnnounceDlg" },
        { UIDlgId.DailyLogin, "NewDailyLoginDlg" },
        { UIDlgId.Iap, "UIStoreDlg" },
        { UIDlgId.LevUp, "NewLevupDlg" },
        { UIDlgId.NewPause, "NewPauseDlg" },
        { UIDlgId.NewRevive, "NewReviveDlg" },
        { UIDlgId.StageTaskInfo, "TaskInfoDlg" },
        { UIDlgId.SkillInfo, "SkillInfoDlg" },
        { UIDlgId.GiftNew, "GiftNewDlg" },
        { UIDlgId.TextureInfo, "TextureInfoDlg" },
        { UIDlgId.GiftNew_Small, "GiftNewDlg_small" },
        { UIDlgId.AwardInfoListDlg, "AwardInfoListDlg" },
        { UIDlgId.AboutDlg, "AboutDlg" },
        { UIDlgId.UnlockDlg,"unlockDlg"},
        {UIDlgId.RankChange, "RankChangeDlg"},
        { UIDlgId.ChangeAvatarName, "ChangeAvatarName"},
        { UIDlgId.RankRewardDlg, "RankRewardDlg"},
        { UIDlgId.Notice, "Notice"},
        { UIDlgId.JewelLessDlg, "LessJewelDlg" },
        { UIDlgId.BuySkillCustomable, "BuySkillCustomableDlg" },
        { UIDlgId.WeeklyCollectDlg, "UIWeeklyMissionDlg" },
        { UIDlgId.StoreBoxDisplay, "UIStoreBoxDisplay" },
        { UIDlgId.AddFriend, "UIAddFriendDlg" },
        { UIDlgId.FriendInvitation, "UIFriendInvitationDlg" },
        { UIDlgId.FestivalCollect , "FestivalDlg"},
        { UIDlgId.PackDlg , "NodePackDlg"},
        { UIDlgId.GuideTip_Score , "GuideTip_Score"},
        { UIDlgId.GuideTip_Achieve , "GuideTip_Achieve"},
        { UIDlgId.GuideTip_Activity , "GuideTip_Activity"},
        { UIDlgId.GuideTip_Friends, "GuideTip_Friends"},
        { UIDlgId.GuideTip_FriendPush, "GuideTip_FriendPush"},
        { UIDlgId.GuideTip_ResetName, "GuideTip_ResetName"},
        { UIDlgId.GuideTip_SkillProp, "GuideTip_SkillProp"},
        { UIDlgId.GuideTip_Weekly, "GuideTip_Weekly"},
        
        { UIDlgId.GuideTip_Act_Collect, "GuideTip_Act_Collect"},
        { UIDlgId.GuideTip_Act_Comp, "GuideTip_Act_Comp"},
        { UIDlgId.SignRoleTip, "SignRoleTip"},
        {UIDlgId.IapLottery, "UIStoreDlgLottery"},
        {UIDlgId.NoticeAct,"Notice_Activity"},
        
    };

    private static readonly UIDlgId[] sDlgList = new UIDlgId[] { };

    /// <summary>
    /// RemoveUIGroup uses this table to know which windows to remove. Removing Home removes seven
    /// windows, and removing Running removes only the running window.
    /// </summary>
    private static readonly Dictionary<UIGroup, UIWindowId[]> windowGroups = new Dictionary<UIGroup, UIWindowId[]>()
    { 
        { UIGroup.Home,
            new UIWindowId[]{UIWindowId.Home, UIWindowId.PrePlay,UIWindowId.Result, UIWindowId.StagePrePlay, UIWindowId.StageSelect, UIWindowId.StoreWindow,UIWindowId.TopRun}},
        { UIGroup.Running, new UIWindowId[]{UIWindowId.Running}},


    };

    /// <summary>
    /// Reset to zero each time a stage starts.
    /// </summary>
    private int cancelCount;

    /// <summary>
    /// Holds the registrars added in RegistEvents, so that RemoveEvents can call Remove on exactly
    /// those instances.
    /// </summary>
    private List<ISubUIRegist> uiRegistList = new List<ISubUIRegist>();
    /// <summary>
    /// One queue object is reused across every stage end, and cb_stageEnd fills it before asking it
    /// to show the first window.
    /// </summary>
    private UIWindowNodeOnStageEnd stageEndWinNode = new UIWindowNodeOnStageEnd();


    /// <summary>
    /// Assigns references, not copies, so any later change to these static tables is also seen
    /// through UIControl.
    /// </summary>
    public void Init()
    {
        //windows
        UIControl.sWindows = mWindowsName;
        UIControl.windowGroups = windowGroups;

        //tips
        UIControl.sTips = mTipsName;
        UIControl.sTipArr = tipList;

        //win change action
        UIControl.onWindowChange = UIOnWindowChange_Dota.OnWindowChange;

        //dialogs
        UIControl.sDlgs = sDlgs;
        UIControl.sDlgArr = sDlgList;


    }
    /// <summary>
    /// Each call adds three new registrars and subscribes the callbacks again. Calling it twice
    /// without a RemoveEvents in between would fire each handler twice and leave six registrars in
    /// the list.
    /// </summary>
    public void RegistEvents()
    {

        StageManager.Instance.onStageStart += cb_startStage;
        StageManager.Instance.onStageEnd += cb_stageEnd;
        
        SceneManager.Instance.onBossKilled += cb_OnKilledBoss;
        
        uiRegistList.Add(new NotifyDlgRegist());
        uiRegistList.Add(new BuySuccessTip());
        uiRegistList.Add(new GiftDlgDelegate());

        // Registrars are registered in the order they were added.
        for (int i = 0; i < uiRegistList.Count; i++)
		{
			uiRegistList[i].Regist();
		}
    }

    /// <summary>
    /// The registrars are removed and dropped, so a later RegistEvents starts with three new ones.
    /// </summary>
    public void RemoveEvents()
    {
        // Unsubscribing the same method groups removes the matching handlers, because delegates
        // compare equal by target and method.
        StageManager.Instance.onStageStart -= cb_startStage;
        StageManager.Instance.onStageEnd -= cb_stageEnd;
        SceneManager.Instance.onBossKilled -= cb_OnKilledBoss;

        for (int i = 0; i < uiRegistList.Count; i++)
        {
            uiRegistList[i].Remove();
        }
        uiRegistList.Clear();
    }

    /// <summary>
    /// On an id with no entry, this returns false and leaves name null.
    /// </summary>
    public bool CheckUIName(UIWindowId s, out string name)
    {
        return mWindowsName.TryGetValue(s, out name);
    }

    public void RemoveUIGroup(UIGroup grp)
    {
        UIWindowId[] ids = null;
        // A group missing from the table is ignored and no windows are removed.
        if (windowGroups.TryGetValue(grp, out ids))
        {
            UIWindowMount.RemoveWindows(ids);
        }
    }


    public void OnConfigLoadFinish()
    {
        // The coroutine runs on SceneControl.Instance, so it stops if that component is disabled
        // or destroyed.
        SceneControl.Instance.StartCoroutine(gameLoadFinish_Coroutine());
    }

    /// <summary>
    /// Each yield return null waits one frame, which spreads the creation steps across frames. The
    /// dialog mount, tip mount, tips, loading UI, window mount and icon preload are created in that
    /// order, and the loading screen is requested six frames after the start.
    /// </summary>
    private IEnumerator gameLoadFinish_Coroutine()
    {
        UIDlgMount.Create();
        yield return null;
        UITipMount.Create();
        yield return null;
        UITipMount.CreateTips();
        yield return null;

        LoadingUIMgr.Create();
        yield return null;
        UIWindowMount.Create();
        yield return null;
        UIItemIcon.PreLoad();
        yield return null;
        LoadingUIMgr.showLoading1(delegate
        {
            BeginStoryAgent story = BeginStoryAgent.Create();
            story.onFinish += () =>
            {
                UIWindowMount.ChangeWindow(UIWindowId.Copyright,null);
            };
            story.Show();
            LogoUI.FadeOut();
        }, true);
        // Runs as soon as showLoading1 returns, without waiting for its callback.
        UITipMount.ShowTip(UITipId.ScoreTask, null);
        yield break;
    }

    /// <summary>
    /// Does nothing until the training stage has been passed. After that, StartGuide runs from the
    /// purchase callback whatever its bool result is.
    /// </summary>
    private void ShowGift()
    {
        if (StageManager.Instance.HasPassedStage(SysConfig.Instance.TrainingStageID))
        {
            CommonFunctions.BuyDoubleGift(delegate(bool b)
            {
                StartGuide();
            });
        }

    }

    private void StartGuide()
    {
    }


    /// <summary>
    /// Switches to the Running window and clears cancelCount.
    /// </summary>
    public void cb_startStage(int stageIndex)
    {
        UIWindowMount.ChangeWindow(UIWindowId.Running, null);
        cancelCount = 0;
    }

    /// <summary>
    /// The scene is told the stage's outcome first. If the current stage has no StageInfo, no
    /// window is queued and nothing is shown.
    /// </summary>
    private void cb_stageEnd(int stageIndex, bool success)
    {

        SceneManager.Instance.OnStageFinish(success);

        int stageID = SceneManager.Instance.GetCurrentStageID();

        StageInfo info = StageManager.Instance.GetStageInfo(stageID);
        if (info == null)
        {
            return;
        }


        // The score is cast to int before it is sent. The order of these checks sets the order in
        // which windows are shown. For example, a run with only a new record queues NewRecord and
        // then Result.
        if (RankChangeSystem.Instance.SendToServer((int)SceneManager.Instance.StageScore_AfterBuff))
        {
            stageEndWinNode.AddWindowNode(UIWindowId.NewRecord, null);
        }

        if (UnLockRoleSystem.Instance.HasRoleBuffer())
        {
            stageEndWinNode.AddWindowNode(UIWindowId.UnlockRoleWindow, null);
        }

        if (WeeklyCollectSystem.Instance.HasAward())
        {
            stageEndWinNode.AddWindowNode(UIWindowId.MissionAwardWindow, null);
        }

        if (CollectAndOpenTreasure.Instance.OpenAllTreasure())
        {
            stageEndWinNode.AddWindowNode(UIWindowId.TreasureWindow, null);
        }
        // Result is queued unconditionally and last, carrying the success flag wrapped by
        // Params.Factory.Create.
        stageEndWinNode.AddWindowNode(UIWindowId.Result, Params.Factory.Create(success));

        // Starts showing the queued windows, beginning with the first one added.
        stageEndWinNode.ShowNextWindow();
    }


    /// <summary>
    /// Shows the kill-boss tip without using the RoleData it receives.
    /// </summary>
    private void cb_OnKilledBoss(RoleData data)
    {
        UITipMount.ShowTip(UITipId.KillBoss, null);
    }

}
