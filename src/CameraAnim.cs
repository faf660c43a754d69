/*
 * Plays a camera animation as a wait of animLength seconds before calling onFinish; Awake
 * publishes the most recently awoken component as Instance.
 */
using System.Collections;
using UnityEngine;

public class CameraAnim : MonoBehaviour
{
	public enum AnimId
	{
		HomeToRunning,
	}

	public static CameraAnim Instance { get; private set; }
	[SerializeField] float animLength = 1f;

	void Awake()
	{
		Instance = this;
	}

	public void playAnim(AnimId id, System.Action onFinish)
	{
		StartCoroutine(Play(onFinish));
	}

	IEnumerator Play(System.Action onFinish)
	{
		yield return new WaitForSeconds(animLength);
		onFinish();
	}
}
