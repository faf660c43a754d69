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
		UserID = PlayerData.GetInt("UserID", 0);
	}
}
