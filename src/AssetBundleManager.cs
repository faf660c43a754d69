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

	public void LoadLocalVersionInfo(VersionFile file)
	{
		LocalVersion = file;
	}

	// Asks once connected; the update tip opens only when the server reports a higher version number.
	public IEnumerator CheckServerUpdate()
	{
		yield return null;
		IEnumerator request = SocketDriver.Request(OptCode.QueryBundleVersion_C2S, null, reply =>
		{
			var info = reply as BundleVersionInfo;
			if (info != null && new Version(info.BundleVersion) > new Version(LocalVersion.BundleVersion))
				UIDlgMount.ShowDlg(UIDlgId.UpdateTip, null);
		});
		while (request.MoveNext())
			yield return null;
	}
}
