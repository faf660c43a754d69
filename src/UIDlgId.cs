/// <summary>
/// Dialog IDs, each mapped by UIControl.sDlgs to a prefab name that UIDlgMount loads once and then
/// caches. Their values follow declaration order from zero, and new IDs need a matching name in
/// that map.
/// </summary>
public enum UIDlgId
{
	Select, Select1, Select2, Info, Guide, UpdateTip, UIDemoEquips, CommonSkill, RoleSkill, GiftCode, NewSetting,
	QuickMenu, AwardInfo, Gift, Web, DailyLogin, Iap, LevUp, NewPause, NewRevive, StageTaskInfo, SkillInfo, GiftNew,
	TextureInfo, GiftNew_Small, AwardInfoListDlg, AboutDlg, UnlockDlg, RankChange, ChangeAvatarName, RankRewardDlg,
	Notice, JewelLessDlg, BuySkillCustomable, WeeklyCollectDlg, StoreBoxDisplay, AddFriend, FriendInvitation,
	FestivalCollect, PackDlg, GuideTip_Score, GuideTip_Achieve, GuideTip_Activity, GuideTip_Friends,
	GuideTip_FriendPush, GuideTip_ResetName, GuideTip_SkillProp, GuideTip_Weekly, GuideTip_Act_Collect,
	GuideTip_Act_Comp, SignRoleTip, IapLottery, NoticeAct,
}
