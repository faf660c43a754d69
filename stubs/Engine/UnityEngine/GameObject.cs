// Stand-in for the Unity engine: a GameObject with its components and its place in the tree.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

/// <summary>
/// Keeps its components in a list that starts with its Transform and registers itself with
/// EngineHost; AddComponent first adds any RequireComponent type that is missing.
/// </summary>
public sealed class GameObject : Object
{
	internal readonly List<Component> components = new List<Component>();
	internal bool isAsset;

	public GameObject(string name = "GameObject")
	{
		this.name = name;
		transform = new Transform { go = this };
		components.Add(transform);
		EngineHost.objects.Add(this);
	}

	public Transform transform { get; }
	public GameObject gameObject { get { return this; } }
	public bool activeSelf { get; internal set; } = true;
	/// <summary>
	/// This is internal here, whereas Unity makes activeInHierarchy public.
	/// </summary>
	internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
	internal bool live { get { return !destroyed && (transform.parent == null ? !isAsset : transform.parent.gameObject.live); } }

	public void SetActive(bool value)
	{
		activeSelf = value;
		EngineHost.SyncTree(this);
	}

	public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

	internal Component AddComponent(Type type)
	{
		foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
			if (components.All(c => !need.requiredComponent.IsInstanceOfType(c))) AddComponent(need.requiredComponent);
		var component = (Component)Activator.CreateInstance(type, true);
		component.go = this;
		components.Add(component);
		EngineHost.Sync(component);
		return component;
	}

	public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

	public T GetComponentInChildren<T>(bool includeInactive = false)
	{
		if (!includeInactive && !activeInHierarchy) return default(T);
		T found = GetComponent<T>();
		foreach (Transform child in transform.children)
			if (found == null) found = child.gameObject.GetComponentInChildren<T>(includeInactive);
		return found;
	}
}
