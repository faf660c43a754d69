/*
 * Serializable speed schedule made of an initial speed, an on/off flag, and start time and speed
 * pairs.
 */
using System.Collections.Generic;

namespace ConfigConst
{
	[System.Serializable]
	public class SpeedTimeConfig
	{
		[System.Serializable]
		public class SpeedTime
		{
			public float TimeStart;
			public float Speed;
		}

		public bool Effective;
		public List<SpeedTime> listSpeedTime = new List<SpeedTime>();
		public float InitSpeed;
	}
}
