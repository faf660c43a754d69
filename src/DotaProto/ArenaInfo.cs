/*
 * Protobuf message describing an arena event: headline, display counts, award tiers and three
 * times.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DotaProto
{
	[ProtoContract]
	public class ArenaInfo
	{
		[ProtoMember(1)] public string Headline;
		[ProtoMember(2)] public int RankDisplayCount;
		[ProtoMember(3)] public int RealAwardUpRank;
		// Tiers by ascending UpRank.
		[ProtoMember(4)] public List<RankAward> Award = new List<RankAward>();
		/// <summary>
		/// StateAt treats a missing StartTime as no event.
		/// </summary>
		[ProtoMember(5)] public TimeConfig StartTime;
		[ProtoMember(6)] public TimeConfig RankEndTime;
		[ProtoMember(7)] public TimeConfig AwardEndTime;
	}
}
