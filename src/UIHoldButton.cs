/*
 * Runs the OnEvent delegates once a press is held for holdTime seconds of real time. OnPress
 * starts the countdown, Update runs it down, and a release or a drag cancels it.
 */
using UnityEngine;
using System.Collections.Generic;

//持续按压的按钮
public class UIHoldButton : MonoBehaviour
{
	[SerializeField]
	private List<EventDelegate> OnEvent;
	[SerializeField]
	[Header("持续按压时间")]
	private float holdTime = 1.0f;

	bool validPress = false; // 当前的按压是否有效

	float leftTime = 0;

	void OnPress (bool press)
	{
		validPress = press;
		if (press) {
			leftTime = holdTime;
		}
	}

	void OnDrag (Vector2 delta)
	{
		if (validPress && UICamera.currentTouch != null) {
			Vector2 tDt = UICamera.currentTouch.totalDelta;
			// A total drag of more than 20 on either axis cancels the hold.
			if (Mathf.Abs (tDt.x) > 20 || Mathf.Abs (tDt.y) > 20) {
				validPress = false;
			}
		}
	}

	void Update()
	{
		if (validPress) {
			leftTime -= RealTime.deltaTime;
			if (leftTime < 0) {
				validPress = false;
				EventDelegate.Execute (OnEvent);
			}
		}
	}
}
