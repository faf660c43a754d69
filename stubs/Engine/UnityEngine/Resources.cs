// Stand-in for the Unity engine: loads assets that the host added, or the game's data files in Resources/
// beside the build (<path>.json as the ScriptableObject named by the path's last part, <path>.txt as text).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine;

public static class Resources
{
	internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

	public static Object Load(string path)
	{
		if (assets.TryGetValue(path, out Object asset)) return asset;
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
		string name = Path.GetFileName(path);
		if (File.Exists(file + ".json"))
		{
			string json = File.ReadAllText(file + ".json");
			Type type = EngineHost.FindType(name);
			asset = type != null ? ScriptableObject.Loaded((ScriptableObject)JsonUtility.FromJson(json, type)) : new TextAsset(json);
		}
		else if (File.Exists(file + ".txt"))
			asset = new TextAsset(File.ReadAllText(file + ".txt"));
		if (asset != null)
		{
			asset.name = name;
			assets[path] = asset;
		}
		return asset;
	}

	public static T Load<T>(string path) where T : Object { return Load(path) as T; }
}
