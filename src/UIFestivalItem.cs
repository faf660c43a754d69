using UnityEngine;

// A row of the arena ladder; its own widget colour stripes the rows and marks the player's row.
public class UIFestivalItem : UIWidget
{
	public class Param
	{
		public bool isSplit;
		public bool uneven;
		public int rank;
		public string name;
		public int count;
		public int userID;
	}

	[SerializeField] UILabel rankLabel;
	[SerializeField] UILabel nameLabel;
	[SerializeField] UILabel countLabel;
	[SerializeField] GameObject splitMark;
	[SerializeField] Color evenColor;
	[SerializeField] Color unevenColor;
	[SerializeField] Color selfColor;

	// A split row shows only its mark, where the ranks jump.
	public void SetParam(Param p)
	{
		splitMark.SetActive(p.isSplit);
		rankLabel.text = p.isSplit ? "" : p.rank.ToString();
		nameLabel.text = p.name;
		countLabel.text = p.isSplit ? "" : p.count.ToString();
		color = !p.isSplit && p.userID == UserInfo.UserID ? selfColor : p.uneven ? unevenColor : evenColor;
	}
}
