public class RankChangeSystem
{
	public static readonly RankChangeSystem Instance = new RankChangeSystem();

	// Only a new record is kept and sent, to the global and the arena ladder.
	public bool SendToServer(int score)
	{
		if (score <= UserInfo.EndlessScore) return false;
		UserInfo.EndlessScore = score;
		PlayerData.SetInt("EndlessScore", score);
		NetRoutine.CheckNetEndlessScore();
		CollectRank.instance.UploadAddCollectCount();
		return true;
	}
}
