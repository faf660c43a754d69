/// <summary>
/// Coin balance kept in PlayerData under Coin.
/// </summary>
public class GoldMgr
{
	public static readonly GoldMgr Instance = new GoldMgr();

	public int coins { get { return PlayerData.GetInt("Coin", 0); } }

	public void AddCoins(int num)
	{
		PlayerData.SetInt("Coin", coins + num);
	}
}
