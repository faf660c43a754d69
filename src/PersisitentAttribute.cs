/// <summary>
/// One-way flags stored as booleans in PlayerData under the flag's name; setting only turns a flag
/// on.
/// </summary>
public class PersisitentAttribute
{
	public static readonly PersisitentAttribute Instance = new PersisitentAttribute();

	public bool HasPersistentAttr(PersistentFlags flag)
	{
		return PlayerData.GetBool(flag.ToString(), false);
	}

	public void SetPersistentAttr(PersistentFlags flag)
	{
		PlayerData.SetBool(flag.ToString(), true);
	}
}
