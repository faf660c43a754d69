// Stand-in for the Unity engine: a handle on a Java class, found among the stand-in classes by its full name.
using System;

namespace UnityEngine;

public class AndroidJavaClass : AndroidJavaObject
{
	public AndroidJavaClass(string className)
	{
		javaClass = EngineHost.FindType(className) ?? throw new Exception("java.lang.ClassNotFoundException: " + className);
	}
}
