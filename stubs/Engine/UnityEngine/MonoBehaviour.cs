// Stand-in for the Unity engine: the base of the game's scripts, with coroutines.
using System.Collections;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
	public Coroutine StartCoroutine(IEnumerator routine)
	{
		var coroutine = new Coroutine { owner = this, routine = routine };
		coroutine.Step();
		if (!coroutine.done) EngineHost.coroutines.Add(coroutine);
		return coroutine;
	}
}
