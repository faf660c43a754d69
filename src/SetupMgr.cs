/*
 * Coroutine that loads each listed config asset from the game's Config folder, one asset per
 * frame.
 */
using System.Collections;
using UnityEngine;

public class SetupMgr
{
	static readonly string[] configList = { "SysConfig", "RoleManager", "SceneGen", "ConfigPurchase", "ConfigIAP", "PropManager", "ItemListMgr", "StoreSaleSystem", "StageConfig" };

	public IEnumerator StartLoadingConfigList_Coroutine()
	{
		string folder = SceneControl.GameNameTool.GetCommonName(Global.Instance.GameName) + "/Config/";
		foreach (string name in configList)
		{
			// The returned object is not kept here; loading runs the asset's OnEnable, which for
			// these config classes stores it in their static Instance.
			Resources.Load(folder + name);
			yield return null;
		}
	}
}
