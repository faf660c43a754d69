/*
 * Loads the Logo UI and fades its first child widget's alpha from 1 to 0 over duration seconds,
 * then destroys it.
 */
using System.Collections;
using UnityEngine;

public class LogoUI : MonoBehaviour
{
	public float duration = 1f;

	public static void FadeOut()
	{
		GameObject logo = UIControl.LoadUI("Logo", null);
		logo.AddComponent<LogoUI>();
		logo.SetActive(true);
	}

	IEnumerator Start()
	{
		UIWidget widget = GetComponentInChildren<UIWidget>();
		Color color = widget.color;
		for (float time = 0; time < duration; time += Time.deltaTime)
		{
			// Example: with duration 1, at time 0.25 alpha is 0.75.
			color.a = 1f - time / duration;
			widget.color = color;
			yield return null;
		}
		Destroy(gameObject);
	}
}
