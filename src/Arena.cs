/*
 * Keeps the current arena event and the arena ladder in static fields that server replies fill,
 * and places any moment against the event's start, rank-end and award-end times. QueryState uses
 * the server clock once it is known, else the local clock. The ladder and award methods return
 * request coroutines for the caller to run; a missing reply raises onNetworkError.
 */
using System;
using System.Collections;
using DotaProto;
using GameDefine;

public class Arena : Singleton<Arena>
{
	public enum State { None, Ranking, Awarding, AlreadyEnded }

	public static ArenaInfo ActiveEvent;
	public static CollectRankLadderInfo LadderInfo;
	public static Action onNetworkError;

	// None before the start, or without an event (an ArenaInfo without times is none).
	public static State StateAt(ArenaInfo info, DateTime now)
	{
		if (info == null || info.StartTime == null || now < CollectRank.TimeConfigToDateTime(info.StartTime)) return State.None;
		// Example: start a day ago, rank end in two days and award end in four gives Ranking now,
		// Awarding on day three and AlreadyEnded after day four.
		if (now < CollectRank.TimeConfigToDateTime(info.RankEndTime)) return State.Ranking;
		return now < CollectRank.TimeConfigToDateTime(info.AwardEndTime) ? State.Awarding : State.AlreadyEnded;
	}

	public static State QueryState()
	{
		ServerTimeSystem time = ServerTimeSystem.Instance;
		return StateAt(ActiveEvent, time.HasServerTime ? time.ServerTime : DateTime.Now);
	}

	public static bool HasActiveEvent()
	{
		return ActiveEvent != null && QueryState() != State.AlreadyEnded;
	}

	static void NetworkError()
	{
		if (onNetworkError != null) onNetworkError();
	}

	// A server without an event answers an empty ArenaInfo.
	public void QueryArenaEvent()
	{
		SceneControl.Instance.StartCoroutine(SocketDriver.Request(OptCode.QueryArenaEvent_C2S, null, reply =>
		{
			var info = reply as ArenaInfo;
			// An empty ArenaInfo clears ActiveEvent; a reply of another type leaves it unchanged.
			if (info != null) ActiveEvent = info.StartTime == null ? null : info;
		}));
	}

	public IEnumerator QueryArenaLadder_Coroutine(Action<Respond_S2C> cb)
	{
		var query = new CollectRankLadderInfo { Type = LadderType.Arena, Me = NetRoutine.MyRecord() };
		return SocketDriver.Request(OptCode.QueryLadder_C2S, query, reply =>
		{
			if (reply == null) NetworkError();
			else LadderInfo = (CollectRankLadderInfo)reply;
			cb(reply == null ? Respond_S2C.Failed : Respond_S2C.Succeeded);
		});
	}

	public IEnumerator RequestArenaAward_Coroutine(Action<RequestCollectRankAward> cb)
	{
		var request = new RequestCollectRankAward { UserID = UserInfo.UserID };
		return SocketDriver.Request(OptCode.RequestArenaAward_C2S, request, reply =>
		{
			var answer = reply as RequestCollectRankAward;
			if (answer == null) NetworkError();
			else if (answer.result == Respond_S2C.Succeeded) LadderInfo.AwardInfo = new CollectAwardInfo { Awarded = true };
			// Without an answer the callback gets the original request, whose unset result reads
			// as Failed.
			cb(answer ?? request);
		});
	}
}
