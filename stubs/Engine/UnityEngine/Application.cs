// Stand-in for the Unity engine: the application's folders and level loading (scenes are not part of the stand-in;
// a level load is recorded in loadedLevelName).
using System.IO;

namespace UnityEngine;

public static class Application
{
	public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "persistent");
	public static string loadedLevelName { get; private set; }

	public static void LoadLevel(string name)
	{
		loadedLevelName = name;
		Debug.Log("LoadLevel " + name);
	}
}
