/*
 * Protobuf date and time fields that CollectRank.TimeConfigToDateTime turns into a DateTime;
 * together they must form a valid date.
 */
using ProtoBuf;

namespace DotaProto
{
	[ProtoContract]
	public class TimeConfig
	{
		[ProtoMember(1)] public int Year;
		[ProtoMember(2)] public int Month;
		[ProtoMember(3)] public int Day;
		[ProtoMember(4)] public int Hour;
		[ProtoMember(5)] public int Minute;
		[ProtoMember(6)] public int Second;
	}
}
