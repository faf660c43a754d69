/*
 * Keeps registered purge callbacks and runs each of them once at PrePurge, then forgets them.
 */
using System.Collections.Generic;

public static class PurgeMgr
{
	static List<PurgeDelegate> delegates = new List<PurgeDelegate>();

	public static void Regist(PurgeDelegate d)
	{
		delegates.Add(d);
	}

	public static void PrePurge()
	{
		var running = delegates;
		// Swapping in a new list first means a callback that registers during the purge waits for
		// the next PrePurge, and the running list is never changed mid-loop.
		delegates = new List<PurgeDelegate>();
		foreach (var d in running)
			d.onPurge();
	}
}
