/// <summary>
/// Generic lazily created shared instance of any class with a parameterless constructor.
/// </summary>
public class Singleton<T> where T : class, new()
{
	static T _instance;

	public static T instance { get { return _instance ?? (_instance = new T()); } }
}
