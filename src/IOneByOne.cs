/// <summary>
/// Listener run in ascending priority by IteratorOneByOne, which it moves on.
/// </summary>
public interface IOneByOne
{
	int priority { get; }
	void Execute(IteratorOneByOne it);
}
