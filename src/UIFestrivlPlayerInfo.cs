using UnityEngine;

// Tells a player within the real award range that the prize comes through the organiser.
public class UIFestrivlPlayerInfo : MonoBehaviour
{
	public enum Type { Arena }

	[SerializeField] UILabel info;

	public void ShowPlayerInfo(Type type, int arg)
	{
		info.text = string.Format(Localization.Get("PlayerInfo_" + type), UserInfo.AvatarName, Arena.LadderInfo.Me.Rank);
	}

	public void handleOnClose()
	{
		Destroy(gameObject);
	}
}
