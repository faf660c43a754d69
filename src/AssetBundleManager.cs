using System;
using System.Collections;
using DataTable;
using DotaProto;
using GameDefine;
using UnityEngine;

public class AssetBundleManager
{
	public static readonly AssetBundleManager Instance = new AssetBundleManager();

	public VersionFile LocalVersion;
	public bool HasServerUpdate;

	public void LoadLocalVersionInfo(VersionFile file)
	{
		LocalVersion = file;
	}

	// Asks once connected; an update is due only when the server reports a higher version number.
	public IEnumerator CheckServerUpdate()
	{
		yield return null;
		IEnumerator request = SocketDriver.Request(OptCode.QueryBundleVersion_C2S, null, reply =>
		{
			var info = reply as BundleVersionInfo;
			HasServerUpdate = info != null && new Version(info.BundleVersion) > new Version(LocalVersion.BundleVersion);
		});
		while (request.MoveNext())
			yield return null;
	}
}
