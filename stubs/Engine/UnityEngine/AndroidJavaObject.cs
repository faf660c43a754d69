// Stand-in for the Unity engine: a handle on a Java object. Here the Java side is a stand-in class in stubs/,
// and calls reach its methods by name.
using System;
using System.Reflection;

namespace UnityEngine;

public class AndroidJavaObject : IDisposable
{
	internal object javaObject;
	internal Type javaClass;

	internal AndroidJavaObject(object javaObject)
	{
		this.javaObject = javaObject;
		javaClass = javaObject.GetType();
	}

	protected AndroidJavaObject() { }

	public ReturnType Call<ReturnType>(string methodName, params object[] args) { return Result<ReturnType>(Invoke(javaObject, methodName, args)); }

	public void Call(string methodName, params object[] args) { Invoke(javaObject, methodName, args); }

	public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return Result<ReturnType>(Invoke(null, methodName, args)); }

	public void Dispose() { }

	object Invoke(object target, string methodName, object[] args)
	{
		return javaClass.GetMethod(methodName).Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
	}

	static ReturnType Result<ReturnType>(object result)
	{
		return (ReturnType)(typeof(ReturnType) == typeof(AndroidJavaObject) ? new AndroidJavaObject(result) : result);
	}
}
