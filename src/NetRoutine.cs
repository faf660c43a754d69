using DotaProto;
using GameDefine;

public static class NetRoutine
{
	// One score mission a day, numbered by the server's date.
	public static int ScoreMissionID;

	public static LadderRowInfo MyRecord()
	{
		return new LadderRowInfo { UserID = UserInfo.UserID, AvatarName = UserInfo.AvatarName, Score = UserInfo.EndlessScore };
	}

	// The server keeps each player's best endless score for the global ladder.
	public static void CheckNetEndlessScore()
	{
		Singleton<SocketDriver>.instance.Send(OptCode.UploadEndlessScore_C2S, MyRecord());
	}

	public static void UpdateScoreMissionID()
	{
		SceneControl.Instance.StartCoroutine(SocketDriver.Request(OptCode.RequestServerTime_C2S, null, reply =>
		{
			if (reply != null) ScoreMissionID = ServerTimeSystem.Instance.ServerTime.DayOfYear;
		}));
	}
}
