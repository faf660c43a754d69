/*
 * Protobuf message with the server's bundle version, parsed as a System.Version.
 */
using ProtoBuf;

namespace DotaProto
{
	[ProtoContract]
	public class BundleVersionInfo
	{
		[ProtoMember(1)] public string BundleVersion;
	}
}
