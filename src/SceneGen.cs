using UnityEngine;

public class SceneGen : ScriptableObject
{
	public static SceneGen Instance;

	public SceneGenConfig config;
	public SceneRoleList roleList;
	public int currentRoadClip;

	void OnEnable()
	{
		Instance = this;
	}

	public float GetCurrentRoadClipSpeed()
	{
		// Past the last clip the road keeps the last clip's speed.
		return config.clipSpeeds[Mathf.Min(currentRoadClip, config.clipSpeeds.Count - 1)];
	}
}
