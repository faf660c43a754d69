// Stand-in for NGUI: a serialized callback (a target and method name, or a delegate made in code).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;
	Callback callback;

	public EventDelegate() { }

	public EventDelegate(Callback call)
	{
		callback = call;
		target = call.Target as MonoBehaviour;
		methodName = call.Method.Name;
	}

	public void Execute()
	{
		if (target) target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, null);
		else if (callback != null) callback();
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list != null) foreach (EventDelegate del in list.ToArray()) del.Execute();
	}
}
