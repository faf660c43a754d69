public class GiftDlgDelegate : ISubUIRegist
{
	public void Regist()
	{
		GlobalDispatcher.registEvent("GameNode", OnGameNode);
	}

	public void Remove()
	{
		GlobalDispatcher.removeEvent("GameNode", OnGameNode);
	}

	// A returning player is offered the gift on entering the game.
	void OnGameNode(Events.IEvent e)
	{
		if ((GameNode)e.getObject() == GameNode.EnterGame)
		{
			UIDlgMount.ShowDlg(UIDlgId.Gift, null);
		}
	}
}
