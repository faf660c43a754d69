/// <summary>
/// Jewel balance kept in PlayerData under Jewel; AddJewel stores the sum.
/// </summary>
public class JewelMgr
{
	public static readonly JewelMgr Instance = new JewelMgr();

	public int jewel { get { return PlayerData.GetInt("Jewel", 0); } }

	public void AddJewel(int num)
	{
		PlayerData.SetInt("Jewel", jewel + num);
	}
}
