/// <summary>
/// Purchase entry built from a ConfigPurchase item by Create. Price exists only when the config's
/// iap tier is positive and is null otherwise. item is the same BaseItem object as the config's.
/// </summary>
public class PurchaseData
{
    public int purchaseIndex;
    public Price price;
    public BaseItem item;
    public string Name, Icon, Desc, onsale;
    public PurchaseShowType showType;

    public static PurchaseData Create(ConfigConst.ConfigPurchase.Item config)
    {
        return new PurchaseData
        {
            purchaseIndex = config.purchaseIndex,
            price = config.iap > 0 ? new Price { val = config.iap } : null,
            item = config.item,
            Name = config.name,
            Icon = config.icon,
            Desc = config.desc,
            onsale = config.onsale,
            showType = config.showType,
        };
    }
}
