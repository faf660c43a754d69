/*
 * Protobuf message for one ladder row; CatchingList compares rows by Score and skips the player's
 * UserID.
 */
using ProtoBuf;

namespace DotaProto
{
	[ProtoContract]
	public class LadderRowInfo
	{
		[ProtoMember(1)] public int Rank;
		[ProtoMember(2)] public int UserID;
		[ProtoMember(3)] public string AvatarName;
		[ProtoMember(4)] public int Score;
		[ProtoMember(5)] public int Role;
	}
}
