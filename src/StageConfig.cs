/*
 * Config asset listing stages; enabling it makes it the shared Instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class StageConfig : ScriptableObject
{
	public static StageConfig Instance;
	public List<StageInfo> stages = new List<StageInfo>();

	void OnEnable()
	{
		Instance = this;
	}
}
