/*
 * Protobuf message that is set to Awarded once the award request succeeds.
 */
using ProtoBuf;

namespace DotaProto
{
	[ProtoContract]
	public class CollectAwardInfo
	{
		[ProtoMember(1)] public bool Awarded;
	}
}
