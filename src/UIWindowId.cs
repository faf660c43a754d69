/// <summary>
/// Window IDs that UIWindowMount loads by name from UIControl.sWindows.
/// </summary>
public enum UIWindowId
{
	Home, PrePlay, Running, Result, StageSelect, StagePrePlay, NewRecord, Mission, Copyright, TreasureWindow,
	UnlockRoleWindow, MissionAwardWindow, StoreWindow, TopRun,
}
