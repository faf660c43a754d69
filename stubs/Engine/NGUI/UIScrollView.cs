// Stand-in for NGUI: a scroll view over the panel on the same GameObject.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	public void MoveRelative(Vector3 relative) { transform.localPosition += relative; }
}
