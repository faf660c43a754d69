// Stand-in for the Unity engine: position and place in the GameObject tree (no rotation or scale in position).
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
	internal Transform parentTransform;
	internal readonly List<Transform> children = new List<Transform>();

	public Vector3 localPosition;
	public Vector3 localScale = Vector3.one;

	public Transform parent { get { return parentTransform; } set { SetParent(value); } }
	public int childCount { get { return children.Count; } }

	public Vector3 position
	{
		get { return (parentTransform != null ? parentTransform.position : Vector3.zero) + localPosition; }
		set { localPosition = value - (parentTransform != null ? parentTransform.position : Vector3.zero); }
	}

	internal void SetParent(Transform newParent)
	{
		Vector3 world = position;
		parentTransform?.children.Remove(this);
		parentTransform = newParent;
		newParent?.children.Add(this);
		position = world;
		EngineHost.SyncTree(gameObject);
	}

	public Transform GetChild(int index) { return children[index]; }

	/// <summary>
	/// Unlike Unity, a path with slashes isn't followed; only a direct child's exact name matches.
	/// </summary>
	public Transform Find(string name) { return children.Find(child => child.name == name); }
}
