/*
 * Each time the object is enabled, sets its label to "V" plus the local bundle version.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class UIVersion : MonoBehaviour 
{
	UILabel lab;

	void OnEnable()
	{
		if( lab == null)
			lab = GetComponent<UILabel>();
		lab.text = "V" + SceneControl.Instance.LocalVersionFile.BundleVersion;
	}
}
