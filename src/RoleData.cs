/// <summary>
/// Serializable role record holding hit points, starting at one.
/// </summary>
[System.Serializable]
public class RoleData
{
	public int HP = 1;
}
