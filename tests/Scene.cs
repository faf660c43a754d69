/*
 * Shared test helpers. Reset rebuilds the engine host, gives each test its own empty
 * persistent-data folder under the temp path and clears every global event handler. Make puts one
 * component on a new GameObject, and Get, Set and Call reach private members by reflection,
 * walking up base classes; a Type target means a static member. The assembly attribute turns off
 * xUnit's parallel runs because all tests share static engine and game state.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
	const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

	public static void Reset()
	{
		EngineHost.Reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Global.Instance.GameName = SceneControl.Game.Huluwa;
		PlayerData.Load("Huluwa");
		Get<IDictionary>(typeof(GlobalDispatcher), "handlers").Clear();
	}

	public static T Make<T>(string name = null, Transform parent = null) where T : Component
	{
		var go = new GameObject(name ?? typeof(T).Name);
		if (parent != null) go.transform.parent = parent;
		return go.AddComponent<T>();
	}

	public static T Set<T>(T target, string field, object value)
	{
		Field(target, field).SetValue(target is Type ? null : target, value);
		return target;
	}

	public static T Get<T>(object target, string field) { return (T)Field(target, field).GetValue(target is Type ? null : target); }

	public static object Call(object target, string method, params object[] args)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods(Any | BindingFlags.DeclaredOnly))
				if (m.Name == method && m.GetParameters().Length == args.Length) return m.Invoke(target, args);
		throw new MissingMethodException(target.GetType().Name, method);
	}

	public static void LoadConfig()
	{
		IEnumerator loading = Global.Instance.setupMgr.StartLoadingConfigList_Coroutine();
		// Drains the coroutine synchronously, so the config is fully loaded before the caller
		// continues.
		while (loading.MoveNext()) { }
	}

	static FieldInfo Field(object target, string name)
	{
		Type type = target as Type ?? target.GetType();
		for (Type t = type; t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
			if (f != null) return f;
		}
		throw new MissingFieldException(type.Name, name);
	}
}
