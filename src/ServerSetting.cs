/*
 * Server address asset, loaded from Resources on first access and then cached.
 */
using UnityEngine;

public class ServerSetting : ScriptableObject
{
	public string ip;
	public int port;

	static ServerSetting instance;
	public static ServerSetting Instance
	{
		get { return instance ?? (instance = Resources.Load<ServerSetting>("ServerSetting")); }
	}
}
