using UnityEngine;

public class UIDisplayBase : MonoBehaviour
{
	// Set once the display has been shown for the first time.
	protected bool sx;

	void OnEnable()
	{
		if (!sx)
		{
			Init();
		}
		OnShow();
		sx = true;
	}

	protected virtual void Init() { }

	protected virtual void OnShow() { }
}
