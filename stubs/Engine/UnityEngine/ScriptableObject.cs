// Stand-in for the Unity engine: a data asset, made in code or loaded from Resources.
using System;

namespace UnityEngine;

public class ScriptableObject : Object
{
	public static T CreateInstance<T>() where T : ScriptableObject { return (T)Loaded((T)Activator.CreateInstance(typeof(T), true)); }

	internal static ScriptableObject Loaded(ScriptableObject asset)
	{
		EngineHost.Send(asset, "Awake");
		EngineHost.Send(asset, "OnEnable");
		return asset;
	}
}
