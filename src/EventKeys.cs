/// <summary>
/// Event keys whose ToString form is the dispatcher's event name.
/// </summary>
public enum EventKeys
{
	EventKey_Notify,
	EventKey_KickBallTip,
}
