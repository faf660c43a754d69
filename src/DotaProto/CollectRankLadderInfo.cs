using System.Collections.Generic;
using ProtoBuf;

namespace DotaProto
{
	// The client sends Type and Me (its UserID); the server answers the ladder on the same message.
	[ProtoContract]
	public class CollectRankLadderInfo
	{
		[ProtoMember(1)] public LadderType Type;
		[ProtoMember(2)] public LadderRowInfo Me;
		[ProtoMember(3)] public CollectAwardInfo AwardInfo;
		[ProtoMember(4)] public List<LadderRowInfo> LeadingRanks = new List<LadderRowInfo>();
		[ProtoMember(5)] public List<LadderRowInfo> LowerRanks = new List<LadderRowInfo>();
	}
}
