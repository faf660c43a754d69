// Stand-in for the Unity engine: a component attached to a GameObject.
namespace UnityEngine;

/// <summary>
/// Unlike Unity, this stub's GetComponentInParent also searches inactive GameObjects.
/// </summary>
public class Component : Object
{
	internal GameObject go;
	internal bool awake, started;

	public GameObject gameObject { get { return go; } }
	public Transform transform { get { return go.transform; } }
	public override string name { get { return go.name; } set { go.name = value; } }

	public T GetComponent<T>() { return go.GetComponent<T>(); }

	public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }

	public T GetComponentInParent<T>()
	{
		for (Transform t = transform; t != null; t = t.parent)
		{
			T found = t.GetComponent<T>();
			if (found != null) return found;
		}
		return default(T);
	}
}
