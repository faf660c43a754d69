// Stand-in for the Unity engine: game time, advanced only by the frames the host runs, so runs are repeatable.
namespace UnityEngine;

public static class Time
{
	internal static double now;

	public static float deltaTime { get; internal set; }
	public static float time { get { return (float)now; } }
	public static float realtimeSinceStartup { get { return (float)now; } }
}
