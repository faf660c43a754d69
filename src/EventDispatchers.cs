/// <summary>
/// Dispatches on the global dispatcher under the enum key's name.
/// </summary>
public static class EventDispatchers
{
	public static void Dispatch(EventKeys key, Events.IEvent e)
	{
		GlobalDispatcher.dispatchEvent(key.ToString(), e);
	}
}
