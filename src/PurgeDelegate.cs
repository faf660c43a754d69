/*
 * Wraps one callback so PurgeMgr can hold it and run it at a purge.
 */
using System;

public class PurgeDelegate
{
	public Action onPurge;

	public static PurgeDelegate Create(Action onPurge)
	{
		return new PurgeDelegate { onPurge = onPurge };
	}
}
