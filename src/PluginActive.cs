/*
 * Asset of plugin switches; enabling it makes it the shared Instance.
 */
using UnityEngine;

public class PluginActive : ScriptableObject
{
	public static PluginActive Instance;

	public bool UI;
	public bool playMP4;

	void OnEnable()
	{
		Instance = this;
	}
}
