/// <summary>
/// Serializable pair of two integers.
/// </summary>
[System.Serializable]
public class Int_Int
{
	public int i1;
	public int i2;
}
