using ProtoBuf;

namespace DotaProto
{
	// The client sends UserID; the server answers on the same message. Unset result reads as Failed.
	[ProtoContract]
	public class RequestCollectRankAward
	{
		[ProtoMember(1)] public int UserID;
		[ProtoMember(2)] public Respond_S2C result;
		[ProtoMember(3)] public int RewardJewel;
		[ProtoMember(4)] public int RewardCoin;
	}
}
