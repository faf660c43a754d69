// Stand-in for the Unity engine: the log, written to the console.
using System;

namespace UnityEngine;

public static class Debug
{
	public static bool isDebugBuild { get; set; }

	public static void Log(object message) { Console.WriteLine(message); }

	public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }

	public static void LogError(object message) { Console.WriteLine("Error: " + message); }
}
