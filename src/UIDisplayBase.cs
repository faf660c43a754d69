using UnityEngine;

public class UIDisplayBase : MonoBehaviour
{
	// Set once the display has been shown for the first time.
	protected bool hasShown;

	void OnEnable()
	{
		if (!hasShown)
		{
			Init();
		}
		OnShow();
		hasShown = true;
	}

	protected virtual void Init() { }

	protected virtual void OnShow() { }
}
