/// <summary>
/// Serializable stage record whose ID keys the passed flags and lookups.
/// </summary>
[System.Serializable]
public class StageInfo
{
	public int ID;
}
