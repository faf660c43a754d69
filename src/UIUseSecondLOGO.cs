/*
 * Shows this object only when CompileConfig enables the second logo.
 */
using UnityEngine;

public class UIUseSecondLOGO : MonoBehaviour
{
	void Awake()
	{
		gameObject.SetActive(CompileConfig.Instance.secendLogo);
	}
}
