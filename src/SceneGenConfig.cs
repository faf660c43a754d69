using System.Collections.Generic;
using System.Globalization;

[System.Serializable]
public class SceneGenConfig
{
	public string roadClips;
	public List<float> clipSpeeds = new List<float>();

	// roadClips is the speed of each road clip in order, dash-separated: "8-10-12".
	public void Deserialize()
	{
		clipSpeeds.Clear();
		foreach (string speed in roadClips.Split('-'))
			clipSpeeds.Add(float.Parse(speed, CultureInfo.InvariantCulture));
	}
}
