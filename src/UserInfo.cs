public static class UserInfo
{
	public static int EndlessScore;
	public static int TimesOfChangingName;
	public static string AvatarName;
	public static int UserID;

	public static void ReadPlayerData()
	{
		EndlessScore = PlayerData.GetInt("EndlessScore", 0);
		TimesOfChangingName = PlayerData.GetInt("TimesOfChangingName", 0);
		AvatarName = PlayerData.GetString("AvatarName", "");
		// New player data gets an ID of its own, saved with it.
		if (PlayerData.GetInt("UserID", 0) == 0)
			PlayerData.SetInt("UserID", System.Random.Shared.Next(1, int.MaxValue));
		UserID = PlayerData.GetInt("UserID", 0);
	}
}
