/// <summary>
/// Callback that repositions a UIStoreItemHeigh store item.
/// </summary>
public interface IRePos
{
    void RePos(UIStoreItemHeigh item);
}
