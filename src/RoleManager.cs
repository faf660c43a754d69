/*
 * Config asset listing roles; GenerateAvatarList indexes them by RoleIndex so they can be looked
 * up by index.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoleManager : ScriptableObject
{
	public static RoleManager Instance;

	public List<RoleInfo> roles = new List<RoleInfo>();
	Dictionary<int, RoleInfo> avatars = new Dictionary<int, RoleInfo>();

	void OnEnable()
	{
		Instance = this;
	}

	public void GenerateAvatarList()
	{
		avatars.Clear();
		foreach (RoleInfo role in roles)
			avatars[role.RoleIndex] = role;
	}

	public RoleInfo GetRoleInfoByIndex(int roleIndex)
	{
		RoleInfo role;
		// An unknown index, or a call before GenerateAvatarList, yields null.
		avatars.TryGetValue(roleIndex, out role);
		return role;
	}
}
