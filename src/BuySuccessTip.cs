/// <summary>
/// While registered, each Event_BuyItemSuccess dispatch opens the buy-success tip with the event's
/// payload as its parameter.
/// </summary>
public class BuySuccessTip : ISubUIRegist
{
	public void Regist()
	{
		GlobalDispatcher.registEvent("Event_BuyItemSuccess", OnBought);
	}

	public void Remove()
	{
		GlobalDispatcher.removeEvent("Event_BuyItemSuccess", OnBought);
	}

	// The tip gets the bought items.
	void OnBought(Events.IEvent e)
	{
		UITipMount.ShowTip(UITipId.BuyItemSuccess, Params.Factory.Create(e.getObject()));
	}
}
