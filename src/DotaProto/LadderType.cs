/*
 * Ladder that a CollectRankLadderInfo query asks for: global or arena.
 */
namespace DotaProto
{
	public enum LadderType { Global, Arena }
}
