using UnityEngine;

public static class QualityDetermine
{
	public static int QualityLevel;

	public static void SetQuality()
	{
		// Screens below 1280x720 pixels get the low level 0, larger ones the high level 1.
		QualityLevel = Screen.width * Screen.height < 1280 * 720 ? 0 : 1;
	}
}
