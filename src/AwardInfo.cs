/*
 * Opens the award-info dialog with the item list as its parameter.
 */
using System.Collections.Generic;

public static class AwardInfo
{
	public static void ShowAwardList(List<BaseItem> list)
	{
		UIDlgMount.ShowDlg(UIDlgId.AwardInfo, Params.Factory.Create(list));
	}
}
