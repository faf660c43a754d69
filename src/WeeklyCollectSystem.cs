/// <summary>
/// Lazily built counter of unclaimed weekly awards; HasAward is true for any positive count.
/// </summary>
public class WeeklyCollectSystem
{
	static WeeklyCollectSystem instance;
	public static WeeklyCollectSystem Instance { get { return instance ?? (instance = new WeeklyCollectSystem()); } }

	public int unclaimedAwards;

	public bool HasAward()
	{
		return unclaimedAwards > 0;
	}
}
