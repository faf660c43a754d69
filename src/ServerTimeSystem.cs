using System;
using DotaProto;
using UnityEngine;

public class ServerTimeSystem
{
	public static readonly ServerTimeSystem Instance = new ServerTimeSystem();

	public bool HasServerTime;
	DateTime received;
	float receivedAt;

	// The last answer, moved on by the time since it arrived.
	public DateTime ServerTime
	{
		get { return received.AddSeconds(Time.realtimeSinceStartup - receivedAt); }
	}

	public void SetServerTime(TimeConfig time)
	{
		received = CollectRank.TimeConfigToDateTime(time);
		receivedAt = Time.realtimeSinceStartup;
		HasServerTime = true;
	}
}
