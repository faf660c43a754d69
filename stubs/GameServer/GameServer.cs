// Stand-in for the game server: listens on 127.0.0.1, keeps its state in memory (the arena event it was
// started with, the scores clients send, the awards claimed, its clock) and answers each OptCode from it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DotaProto;
using GameDefine;
using ProtoBuf;

/// <summary>
/// Accepts loopback TCP clients on a background thread and serves each client on a thread of its
/// own. Each Base128 length-prefixed protobuf request is typed by its field number through
/// SocketDriver.Messages, and the answer goes back under that same number. Answers are built under
/// a lock on the instance, which guards the ladders, the claims and the Received log. Ladders keep
/// each player's best score, arena counts are kept only while the event is ranking, and ranks are
/// renumbered on every query.
/// </summary>
public class GameServer
{
	const int LeadingCount = 10;
	const int AroundCount = 3;

	readonly ArenaInfo arenaEvent;
	public string BundleVersion = "1.0.2";
	readonly Dictionary<int, LadderRowInfo> scores = new Dictionary<int, LadderRowInfo>();
	readonly Dictionary<int, LadderRowInfo> arena = new Dictionary<int, LadderRowInfo>();
	readonly HashSet<int> claimed = new HashSet<int>();
	readonly List<OptCode> received = new List<OptCode>();
	readonly List<TcpClient> clients = new List<TcpClient>();
	TcpListener listener;
	TimeSpan clockOffset;

	public GameServer(ArenaInfo arenaEvent)
	{
		this.arenaEvent = arenaEvent;
	}

	public static TimeConfig DateTimeToTimeConfig(DateTime time)
	{
		return new TimeConfig { Year = time.Year, Month = time.Month, Day = time.Day, Hour = time.Hour, Minute = time.Minute, Second = time.Second };
	}

	// The server's clock runs on from whatever it is set to.
	public DateTime Now
	{
		get { return DateTime.Now + clockOffset; }
		set { clockOffset = value - DateTime.Now; }
	}

	public OptCode[] Received
	{
		get { lock (this) return received.ToArray(); }
	}

	public int Start(int port)
	{
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		new Thread(Accept) { IsBackground = true }.Start();
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	public void Stop()
	{
		listener.Stop();
		lock (this) clients.ForEach(client => client.Close());
	}

	void Accept()
	{
		try
		{
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				lock (this) clients.Add(client);
				new Thread(() => Serve(client)) { IsBackground = true }.Start();
			}
		}
		catch (Exception) { }
	}

	void Serve(TcpClient client)
	{
		try
		{
			NetworkStream stream = client.GetStream();
			int code = 0;
			object request;
			while (Serializer.NonGeneric.TryDeserializeWithLengthPrefix(stream, PrefixStyle.Base128, n => SocketDriver.Messages[(OptCode)(code = n)], out request))
				lock (this) Serializer.NonGeneric.SerializeWithLengthPrefix(stream, Answer((OptCode)code, request), PrefixStyle.Base128, code);
		}
		catch (Exception) { }
		client.Close();
	}

	object Answer(OptCode code, object request)
	{
		received.Add(code);
		switch (code)
		{
			case OptCode.RequestServerTime_C2S:
				return DateTimeToTimeConfig(Now);
			case OptCode.QueryArenaEvent_C2S:
				return arenaEvent ?? new ArenaInfo();
			case OptCode.UploadEndlessScore_C2S:
				return Keep(scores, (LadderRowInfo)request);
			case OptCode.UploadCollectCount_C2S:
				return Arena.StateAt(arenaEvent, Now) == Arena.State.Ranking ? Keep(arena, (LadderRowInfo)request) : request;
			case OptCode.QueryBundleVersion_C2S:
				return new BundleVersionInfo { BundleVersion = BundleVersion };
			case OptCode.QueryLadder_C2S:
				var query = (CollectRankLadderInfo)request;
				return Ladder(query.Type == LadderType.Arena ? arena : scores, query.Me.UserID);
			default:
				return Award(((RequestCollectRankAward)request).UserID);
		}
	}

	static LadderRowInfo Keep(Dictionary<int, LadderRowInfo> ladder, LadderRowInfo row)
	{
		LadderRowInfo kept;
		if (!ladder.TryGetValue(row.UserID, out kept) || kept.Score < row.Score) ladder[row.UserID] = kept = row;
		return kept;
	}

	static List<LadderRowInfo> Ranked(Dictionary<int, LadderRowInfo> ladder)
	{
		List<LadderRowInfo> rows = ladder.Values.OrderByDescending(row => row.Score).ToList();
		for (int i = 0; i < rows.Count; i++) rows[i].Rank = i + 1;
		return rows;
	}

	// The leading ranks, and the ranks around the player's own.
	CollectRankLadderInfo Ladder(Dictionary<int, LadderRowInfo> ladder, int userID)
	{
		List<LadderRowInfo> rows = Ranked(ladder);
		LadderRowInfo me = rows.Find(row => row.UserID == userID) ?? new LadderRowInfo { UserID = userID };
		var answer = new CollectRankLadderInfo { Me = me, AwardInfo = new CollectAwardInfo { Awarded = claimed.Contains(userID) } };
		answer.LeadingRanks.AddRange(rows.Take(LeadingCount));
		if (me.Rank > 0) answer.LowerRanks.AddRange(rows.Skip(Math.Max(me.Rank - 1 - AroundCount, 0)).Take(2 * AroundCount + 1));
		return answer;
	}

	// Once per player, while awarding, for ranks below the real award range and within the last tier.
	RequestCollectRankAward Award(int userID)
	{
		var answer = new RequestCollectRankAward { UserID = userID };
		LadderRowInfo me = Ranked(arena).Find(row => row.UserID == userID);
		RankAward tier = me == null ? null : arenaEvent.Award.Find(award => me.Rank <= award.UpRank);
		if (tier != null && me.Rank > arenaEvent.RealAwardUpRank && Arena.StateAt(arenaEvent, Now) == Arena.State.Awarding && claimed.Add(userID))
		{
			answer.result = Respond_S2C.Succeeded;
			answer.RewardJewel = tier.Jewel;
			answer.RewardCoin = tier.Coin;
		}
		return answer;
	}
}
