/*
 * Loads the BeginStory UI, keeps it up for duration seconds, destroys it and then calls onFinish.
 */
using System.Collections;
using UnityEngine;

public class BeginStoryAgent : MonoBehaviour
{
	public float duration = 3f;
	public System.Action onFinish;

	public static BeginStoryAgent Create()
	{
		return UIControl.LoadUI("BeginStory", null).AddComponent<BeginStoryAgent>();
	}

	public void Show()
	{
		gameObject.SetActive(true);
		StartCoroutine(Play());
	}

	IEnumerator Play()
	{
		yield return new WaitForSeconds(duration);
		Destroy(gameObject);
		// onFinish must be set before Show, since it is called unchecked.
		onFinish();
	}
}
