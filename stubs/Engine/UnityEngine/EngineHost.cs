// Stand-in for the Unity engine: the player loop and scene bookkeeping. The public members are this
// stand-in's own host-side API (not Unity's), for the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// Runs each frame as Start for newly enabled scripts, then FixedUpdate, Update, coroutines and
/// queued destroys; unlike Unity, FixedUpdate runs exactly once per frame with the frame's delta
/// rather than on a fixed timestep, and LateUpdate is never sent.
/// </summary>
public static class EngineHost
{
	internal static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
	static readonly List<Object> doomed = new List<Object>();
	static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
	const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	public static void RunFrame(float deltaTime)
	{
		Time.deltaTime = deltaTime;
		Time.now += deltaTime;
		foreach (Behaviour b in Running())
			if (!b.started && b.onEnableSent)
			{
				b.started = true;
				if (Send(b, "Start") is IEnumerator routine) ((MonoBehaviour)b).StartCoroutine(routine);
			}
		foreach (Behaviour b in Running()) if (b.onEnableSent) Send(b, "FixedUpdate");
		foreach (Behaviour b in Running()) if (b.onEnableSent) Send(b, "Update");
		foreach (Coroutine coroutine in coroutines.ToArray()) coroutine.Resume();
		coroutines.RemoveAll(coroutine => coroutine.done);
		while (doomed.Count > 0)
		{
			Object obj = doomed[0];
			doomed.RemoveAt(0);
			Kill(obj);
		}
	}

	public static void RunFrames(int count, float deltaTime)
	{
		for (int i = 0; i < count; i++) RunFrame(deltaTime);
	}

	public static void AddAsset(string path, Object asset) { Resources.assets[path] = asset; }

	public static GameObject NewPrefab(string name) { return new GameObject(name) { isAsset = true }; }

	public static void ApplicationPause(bool pause)
	{
		foreach (Behaviour b in Running()) Send(b, "OnApplicationPause", pause);
	}

	public static void Reset()
	{
		foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) KillTree(go);
		objects.Clear();
		coroutines.Clear();
		doomed.Clear();
		Resources.assets.Clear();
		Time.now = Time.deltaTime = 0;
		Input.anyKeyDown = false;
		Random.InitState(0);
	}

	static List<Behaviour> Running()
	{
		return objects.ToArray().SelectMany(go => go.components).OfType<Behaviour>().Where(b => b.onEnableSent).ToList();
	}

	internal static object Send(object target, string message, params object[] args)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo method = t.GetMethods(AnyInstance).FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
			if (method == null) continue;
			try { return method.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return null; }
		}
		return null;
	}

	internal static void SyncTree(GameObject go)
	{
		foreach (Component c in go.components.ToArray()) Sync(c);
		foreach (Transform child in go.transform.children.ToArray()) SyncTree(child.gameObject);
	}

	internal static void Sync(Component c)
	{
		if (c.go == null || c.destroyed || !c.go.live || !c.go.activeInHierarchy)
		{
			if (c is Behaviour off && off.onEnableSent) { off.onEnableSent = false; Send(c, "OnDisable"); }
			return;
		}
		if (!c.awake) { c.awake = true; Send(c, "Awake"); }
		if (c is Behaviour b && b.onEnableSent != (b.m_Enabled && c.go.live && c.go.activeInHierarchy))
		{
			b.onEnableSent = !b.onEnableSent;
			Send(c, b.onEnableSent ? "OnEnable" : "OnDisable");
		}
	}

	internal static void Destroy(Object obj)
	{
		if (obj && !doomed.Contains(obj)) doomed.Add(obj);
	}

	static void Kill(Object obj)
	{
		if (!obj) return;
		if (obj is Component c)
		{
			KillComponent(c);
			c.go.components.Remove(c);
			return;
		}
		var go = (GameObject)obj;
		go.transform.parentTransform?.children.Remove(go.transform);
		KillTree(go);
	}

	static void KillTree(GameObject go)
	{
		foreach (Transform child in go.transform.children.ToArray()) KillTree(child.gameObject);
		foreach (Component c in go.components.ToArray()) KillComponent(c);
		go.destroyed = true;
		objects.Remove(go);
	}

	static void KillComponent(Component c)
	{
		if (c is Behaviour b && b.onEnableSent) { b.onEnableSent = false; Send(c, "OnDisable"); }
		if (c.awake) Send(c, "OnDestroy");
		c.destroyed = true;
	}

	internal static Object Clone(Object original)
	{
		if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
		GameObject root = original is Component component ? component.gameObject : (GameObject)original;
		var map = new Dictionary<object, object>();
		GameObject clone = CloneTree(root, map);
		clone.name = root.name + "(Clone)";
		foreach (KeyValuePair<object, object> pair in map.ToArray())
			if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
		clone.isAsset = false;
		SyncTree(clone);
		return (Object)map[original];
	}

	static GameObject CloneTree(GameObject go, Dictionary<object, object> map)
	{
		var clone = new GameObject(go.name) { activeSelf = go.activeSelf, isAsset = true };
		map[go] = clone;
		map[go.transform] = clone.transform;
		foreach (Component c in go.components.Skip(1))
		{
			var copy = (Component)Activator.CreateInstance(c.GetType(), true);
			copy.go = clone;
			clone.components.Add(copy);
			map[c] = copy;
		}
		foreach (Transform child in go.transform.children)
		{
			Transform copy = CloneTree(child.gameObject, map).transform;
			copy.parentTransform = clone.transform;
			clone.transform.children.Add(copy);
			copy.gameObject.isAsset = false;
		}
		return clone;
	}

	/// <summary>
	/// Unlike Unity, public readonly fields are copied too, though Unity never serializes readonly
	/// fields.
	/// </summary>
	static void CopyFields(object from, object to, Dictionary<object, object> map)
	{
		for (Type t = from.GetType(); t != typeof(Component) && t != typeof(object); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(AnyInstance))
				if (!f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
					f.SetValue(to, Remap(f.GetValue(from), map));
	}

	static object Remap(object value, Dictionary<object, object> map)
	{
		if (value is Object obj) return map.TryGetValue(obj, out object copy) ? copy : obj;
		Type t = value?.GetType();
		if (value is IList list)
		{
			IList copy = t.IsArray ? Array.CreateInstance(t.GetElementType(), list.Count) : (IList)Activator.CreateInstance(t);
			for (int i = 0; i < list.Count; i++)
				if (t.IsArray) copy[i] = Remap(list[i], map); else copy.Add(Remap(list[i], map));
			return copy;
		}
		if (t != null && t.IsClass && t.IsSerializable && t.Assembly != typeof(object).Assembly && !(value is Delegate))
		{
			object copy = Activator.CreateInstance(t, true);
			CopyFields(value, copy, map);
			return copy;
		}
		// Delegates end here, so the clone shares them by reference; Unity doesn't serialize
		// delegates, so its clones start without them.
		return value;
	}

	internal static Type FindType(string name)
	{
		if (!types.TryGetValue(name, out Type found))
			types[name] = found = AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types)
				.FirstOrDefault(t => t.FullName == name || t.Name == name && typeof(ScriptableObject).IsAssignableFrom(t));
		return found;
	}

	static Type[] Types(Assembly assembly)
	{
		try { return assembly.GetTypes(); }
		catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
	}
}
