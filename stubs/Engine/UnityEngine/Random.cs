// Stand-in for the Unity engine: random numbers (seeded anew by EngineHost.Reset).
namespace UnityEngine;

public static class Random
{
	static System.Random random = new System.Random();

	public static void InitState(int seed) { random = new System.Random(seed); }

	public static int Range(int min, int max) { return min >= max ? min : random.Next(min, max); }

	public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
}
