// Stand-in for NGUI: a tween that runs from Update over its duration after its delay, then disables itself and
// calls its finished callbacks.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1f;
	List<EventDelegate> onFinished = new List<EventDelegate>();
	float elapsed;

	public void ResetToBeginning()
	{
		elapsed = 0f;
		OnUpdate(0f);
	}

	public void PlayForward() { enabled = true; }

	public void SetOnFinished(EventDelegate.Callback del)
	{
		onFinished.Clear();
		onFinished.Add(new EventDelegate(del));
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float factor = duration > 0f ? Mathf.Clamp((elapsed - delay) / duration, 0f, 1f) : 1f;
		OnUpdate(factor);
		if (factor < 1f) return;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	protected abstract void OnUpdate(float factor);
}
