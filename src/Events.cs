/// <summary>
/// Event wrapping one object; getBool is true only when that object is the boolean true.
/// </summary>
public class Events : Events.IEvent
{
	public interface IEvent
	{
		object getObject();
		bool getBool();
	}

	object value;

	public static IEvent create(object value)
	{
		return new Events { value = value };
	}

	public object getObject() { return value; }

	public bool getBool() { return value is bool b && b; }
}
