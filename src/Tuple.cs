/// <summary>
/// Mutable two-value pair; the constructor sets both fields in order.
/// </summary>
public class Tuple<T1, T2>
{
	public T1 mVal1;
	public T2 mVal2;

	public Tuple(T1 val1, T2 val2)
	{
		mVal1 = val1;
		mVal2 = val2;
	}
}
