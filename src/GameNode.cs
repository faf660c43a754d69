/// <summary>
/// Points in the game's flow that GameNodeMessage broadcasts.
/// </summary>
public enum GameNode
{
	NewUser,
	EnterGame,
	EnterShop,
}
