/// <summary>
/// While registered, each EventKey_Notify dispatch opens the notice dialog, whatever the payload.
/// </summary>
public class NotifyDlgRegist : ISubUIRegist
{
	public void Regist()
	{
		GlobalDispatcher.registEvent(EventKeys.EventKey_Notify.ToString(), OnNotify);
	}

	public void Remove()
	{
		GlobalDispatcher.removeEvent(EventKeys.EventKey_Notify.ToString(), OnNotify);
	}

	void OnNotify(Events.IEvent e)
	{
		UIDlgMount.ShowDlg(UIDlgId.Notice, null);
	}
}
