using System.Collections.Generic;

public class UnLockRoleSystem
{
	static UnLockRoleSystem instance;
	public static UnLockRoleSystem Instance { get { return instance ?? (instance = new UnLockRoleSystem()); } }

	// Roles unlocked during the run, waiting for the unlock window.
	public List<int> roleBuffer = new List<int>();

	public bool HasRoleBuffer()
	{
		return roleBuffer.Count > 0;
	}
}
