/// <summary>
/// Carries one value of any type to a dialog or tip.
/// </summary>
public class Params
{
	object value;

	public object GetObject()
	{
		return value;
	}

	public static class Factory
	{
		public static Params Create<T>(T value)
		{
			return new Params { value = value };
		}
	}
}
