using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using DotaProto;
using GameDefine;
using ProtoBuf;
using UnityEngine;

// TCP client for the game server: each message is a DotaProto message written with a Base128 length
// prefix and its OptCode as the field number. Replies are read on the main thread while an RPC waits.
public class SocketDriver
{
	public class WaitPacket
	{
		public OptCode code;
		public object packet;
	}

	public static readonly Dictionary<OptCode, Type> Messages = new Dictionary<OptCode, Type>
	{
		{ OptCode.RequestServerTime_C2S, typeof(TimeConfig) },
		{ OptCode.UploadEndlessScore_C2S, typeof(LadderRowInfo) },
		{ OptCode.UploadCollectCount_C2S, typeof(LadderRowInfo) },
		{ OptCode.QueryLadder_C2S, typeof(CollectRankLadderInfo) },
		{ OptCode.QueryArenaEvent_C2S, typeof(ArenaInfo) },
		{ OptCode.RequestArenaAward_C2S, typeof(RequestCollectRankAward) },
		{ OptCode.QueryBundleVersion_C2S, typeof(BundleVersionInfo) },
	};

	public static bool IsReadyForConnection;

	TcpClient client;
	readonly List<WaitPacket> waiting = new List<WaitPacket>();

	public void TryConnection()
	{
		if (!IsReadyForConnection) return;
		Close();
		try { client = new TcpClient(ServerSetting.Instance.ip, ServerSetting.Instance.port); }
		catch (SocketException) { }
	}

	public bool IsConnected()
	{
		return client != null;
	}

	void Close()
	{
		if (client != null) client.Close();
		client = null;
		waiting.Clear();
	}

	// The answer, if any, is read by a later RPC; without one it is dropped.
	public void Send(OptCode code, object message)
	{
		try
		{
			if (client != null)
				Serializer.NonGeneric.SerializeWithLengthPrefix(client.GetStream(), message ?? Activator.CreateInstance(Messages[code]), PrefixStyle.Base128, (int)code);
		}
		catch (Exception) { Close(); }
	}

	public IEnumerator RPC_Coroutine(OptCode code, object request, WaitPacket wait, float timeout)
	{
		float end = Time.time + timeout;
		wait.code = code;
		waiting.Add(wait);
		Send(code, request);
		while (wait.packet == null && client != null && Time.time < end)
		{
			yield return null;
			Receive();
		}
		waiting.Remove(wait);
	}

	// Runs an RPC with the usual 5 s limit and hands the answer, or null, to onReply.
	public static IEnumerator Request(OptCode code, object request, Action<object> onReply)
	{
		var wait = new WaitPacket();
		IEnumerator rpc = Singleton<SocketDriver>.instance.RPC_Coroutine(code, request, wait, 5);
		while (rpc.MoveNext()) yield return null;
		onReply(wait.packet);
	}

	void Receive()
	{
		try
		{
			// Poll is also true once the server has closed the connection; reading then fails.
			while (client != null && client.Client.Poll(0, SelectMode.SelectRead))
			{
				int tag = 0;
				object message;
				if (!Serializer.NonGeneric.TryDeserializeWithLengthPrefix(client.GetStream(), PrefixStyle.Base128, n => Messages[(OptCode)(tag = n)], out message))
				{
					Close();
					return;
				}
				if (message is TimeConfig) ServerTimeSystem.Instance.SetServerTime((TimeConfig)message);
				WaitPacket wait = waiting.Find(w => w.code == (OptCode)tag && w.packet == null);
				if (wait != null) wait.packet = message;
			}
		}
		catch (Exception) { Close(); }
	}
}
