/*
 * Protobuf award tier: a rank bound UpRank with jewel and coin amounts.
 */
using ProtoBuf;

namespace DotaProto
{
	[ProtoContract]
	public class RankAward
	{
		[ProtoMember(1)] public int UpRank;
		[ProtoMember(2)] public int Jewel;
		[ProtoMember(3)] public int Coin;
	}
}
