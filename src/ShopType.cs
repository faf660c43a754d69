/// <summary>
/// Shop a purchase config item belongs to; UIStoreContent shows one shop's items.
/// </summary>
public enum ShopType
{
    Shop_Before,
    Shop_Store,
    Shop_Wechat,
}
