// Stand-in for the Unity engine (UnityEngine.Object): the base of every engine object.
using System.Linq;

namespace UnityEngine;

public class Object
{
	internal bool destroyed;

	public virtual string name { get; set; }

	public static Object Instantiate(Object original) { return EngineHost.Clone(original); }

	public static T Instantiate<T>(T original) where T : Object { return (T)EngineHost.Clone(original); }

	public static void Destroy(Object obj) { EngineHost.Destroy(obj); }

	// Host-side: the project does not call it; the example and the tests do.
	public static T FindObjectOfType<T>() where T : Object
	{
		return EngineHost.objects.Where(go => go.live && go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().FirstOrDefault();
	}

	public static implicit operator bool(Object exists) { return !ReferenceEquals(exists, null) && !exists.destroyed; }

	public static bool operator ==(Object x, Object y) { return ReferenceEquals(x, y) || !x && !y; }

	public static bool operator !=(Object x, Object y) { return !(x == y); }

	public override bool Equals(object other) { return other is Object o ? this == o : base.Equals(other); }

	public override int GetHashCode() { return base.GetHashCode(); }
}
