/// <summary>
/// Broadcasts a GameNode on the GameNode event, which the gift dialog listens to.
/// </summary>
public class GameNodeMessage
{
	public static readonly GameNodeMessage Instance = new GameNodeMessage();

	public void Execute(GameNode node)
	{
		GlobalDispatcher.dispatchEvent("GameNode", Events.create(node));
	}
}
