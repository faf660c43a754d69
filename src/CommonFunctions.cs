/*
 * Helpers that clone a prefab, re-parent a transform with zero position and unit scale, and buy
 * purchase 9 as the double gift.
 */
using UnityEngine;

public static class CommonFunctions
{
	public static T CreateGO<T>(T prefab) where T : Object
	{
		return Object.Instantiate(prefab);
	}

	public static void ResetTransform(Transform child, Transform parent)
	{
		child.parent = parent;
		child.localPosition = Vector3.zero;
		child.localScale = Vector3.one;
	}

	public static void BuyDoubleGift(System.Action<bool> cb)
	{
		ShopPurchaseMgr.Instance.BuyProp(9, (ok, list) => cb(ok), false);
	}
}
