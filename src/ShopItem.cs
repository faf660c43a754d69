/// <summary>
/// Holds the shop sub-type filter; All matches every item in UIStoreContent.
/// </summary>
public class ShopItem
{
    public enum SubType
    {
        All,
        Wechat,
    }
}
