// Stand-in for NGUI: tweens the local scale.
using UnityEngine;

/// <summary>
/// Begin doesn't snap zero-duration tweens at once, unlike NGUI.
/// </summary>
public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
		tween.from = go.transform.localScale;
		tween.to = scale;
		tween.duration = duration;
		tween.ResetToBeginning();
		tween.enabled = true;
		return tween;
	}
}
