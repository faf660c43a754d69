/// <summary>
/// Tip IDs, mapped by UIControl.sTips to prefab names for UITipMount.
/// </summary>
public enum UITipId
{
	Accelerate, Boss, Score, Pass, Text, Spurt, Task, Guide, AchieveTip, KillBoss, PublicKeyCheck, ScoreMission,
	ScoreTask, ScoreMissionAward, BuyItemSuccess, BuyRandomItemSuccess, RoleUnlockTip,
}
