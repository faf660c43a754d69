/*
 * Dialog that fills the localized arena rule text from the active arena event and closes by
 * destroying itself.
 */
using DotaProto;
using UnityEngine;

public class UIArenaRuleDlg : MonoBehaviour
{
	[SerializeField] UILabel rule;

	public void Show()
	{
		ArenaInfo info = Arena.ActiveEvent;
		// The third value is the UpRank of the last award entry, so the event needs at least one
		// award.
		rule.text = string.Format(Localization.Get("CollectRank_Rule"), info.RankDisplayCount, info.RealAwardUpRank, info.Award[info.Award.Count - 1].UpRank);
		gameObject.SetActive(true);
	}

	public void handleOnClose()
	{
		Destroy(gameObject);
	}
}
