/// <summary>
/// Background music choices; only None is defined.
/// </summary>
public enum BgMusic
{
	None,
}
