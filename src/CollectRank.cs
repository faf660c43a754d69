using System;
using DotaProto;
using GameDefine;

public class CollectRank : Singleton<CollectRank>
{
	// The global ladder around the player.
	public CollectRankLadderInfo LadderInfo;

	public static DateTime TimeConfigToDateTime(TimeConfig time)
	{
		return new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second);
	}

	public void QueryCollectList()
	{
		var query = new CollectRankLadderInfo { Type = LadderType.Global, Me = NetRoutine.MyRecord() };
		SceneControl.Instance.StartCoroutine(SocketDriver.Request(OptCode.QueryLadder_C2S, query, reply =>
		{
			LadderInfo = reply as CollectRankLadderInfo ?? LadderInfo;
		}));
	}

	// Enters the player's record in the arena ladder; the server takes it only while the event ranks.
	public void UploadAddCollectCount()
	{
		Singleton<SocketDriver>.instance.Send(OptCode.UploadCollectCount_C2S, NetRoutine.MyRecord());
	}
}
