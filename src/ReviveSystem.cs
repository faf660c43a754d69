/// <summary>
/// Lazily built shared instance whose GetPrice hands out the revive price field.
/// </summary>
public class ReviveSystem
{
	static ReviveSystem instance;
	public static ReviveSystem Instance { get { return instance ?? (instance = new ReviveSystem()); } }

	// Jewels one revive costs.
	public int price = 1;

	public int GetPrice()
	{
		return price;
	}
}
