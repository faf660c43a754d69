public class CollectAndOpenTreasure
{
	static CollectAndOpenTreasure instance;
	public static CollectAndOpenTreasure Instance { get { return instance ?? (instance = new CollectAndOpenTreasure()); } }

	public int collectedTreasures;
	public int openedTreasures;

	// Opens every treasure collected so far; true when there was any to open.
	public bool OpenAllTreasure()
	{
		bool any = collectedTreasures > 0;
		openedTreasures += collectedTreasures;
		collectedTreasures = 0;
		return any;
	}
}
