// Stand-in for the Unity engine: the application's folders and level loading (scenes are not part of the stand-in;
// a level load is recorded in loadedLevelName).
using System.IO;

namespace UnityEngine;

public static class Application
{
	public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "persistent");
	// Host-side (not Unity's): the level last loaded, for the example and the tests.
	public static string loadedLevelName { get; private set; }

	public static void LoadLevel(string name)
	{
		loadedLevelName = name;
		Debug.Log("LoadLevel " + name);
	}
}
