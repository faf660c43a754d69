/*
 * Error logging that reaches Unity's log only while EnableLog is set.
 */
namespace Engine.Utility.Log
{
	public static class Debugger
	{
		public static bool EnableLog;

		public static void LogError(string message)
		{
			if (EnableLog)
				UnityEngine.Debug.LogError(message);
		}
	}
}
