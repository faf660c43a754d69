// Stand-in for NGUI: the UI camera's current touch and the handler that gets every event.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 totalDelta;
	}

	public static MouseOrTouch currentTouch;
	public static GameObject genericEventHandler;
}
