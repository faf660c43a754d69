/// <summary>
/// Prop kinds; PropManager keeps each kind's count in a different place.
/// </summary>
public class Prop
{
    public enum Type
    {
        Normal,
        Jewel,
        Coin,
        DoubleGold_Forever,
    }
}
