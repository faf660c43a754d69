/// <summary>
/// Serializable role entry pairing its index with a picture name.
/// </summary>
[System.Serializable]
public class RoleInfo
{
	public int RoleIndex;
	public string PicName;
}
