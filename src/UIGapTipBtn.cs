using UnityEngine;

public static class UIGapTipBtn
{
	// Seconds since the last input.
	public static float idleTime;

	public static void OnUpdate(bool anyInput)
	{
		idleTime = anyInput ? 0f : idleTime + Time.deltaTime;
	}
}
