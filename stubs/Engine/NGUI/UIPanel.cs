// Stand-in for NGUI: a panel with its clip region (x, y centre, z, w size).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector4 finalClipRegion;
}
