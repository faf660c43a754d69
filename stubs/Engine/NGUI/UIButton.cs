// Stand-in for NGUI: a button that can be enabled and disabled.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}
