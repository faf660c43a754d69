// Stand-in for the Unity engine: a coroutine yield that waits for game time to pass.
namespace UnityEngine;

public class WaitForSeconds
{
	internal readonly float seconds;

	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}
