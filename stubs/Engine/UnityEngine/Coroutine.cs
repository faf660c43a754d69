// Stand-in for the Unity engine: a running coroutine, resumed by the frames the host runs.
using System;
using System.Collections;

namespace UnityEngine;

public class Coroutine
{
	internal MonoBehaviour owner;
	internal IEnumerator routine;
	internal object wait;
	internal double resumeAt;
	internal bool done;

	internal void Resume()
	{
		if (done) return;
		if (!owner || !owner.gameObject.activeInHierarchy) { done = true; return; }
		if (wait is WaitForSeconds ? Time.now + 1e-6 < resumeAt : wait is Coroutine inner && !inner.done) return;
		Step();
	}

	internal void Step()
	{
		try
		{
			done = !routine.MoveNext();
			wait = done ? null : routine.Current;
			if (wait is WaitForSeconds seconds) resumeAt = Time.now + seconds.seconds;
		}
		catch (Exception e)
		{
			done = true;
			Debug.LogError(e);
		}
	}
}
