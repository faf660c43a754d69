// Stand-in for NGUI: time that ignores the time scale; here the frame's delta.
using UnityEngine;

public class RealTime : MonoBehaviour
{
	public static float deltaTime { get { return Time.deltaTime; } }
}
