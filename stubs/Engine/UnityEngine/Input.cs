// Stand-in for the Unity engine: player input, set by the host.
namespace UnityEngine;

public static class Input
{
	public static bool anyKeyDown;
}
