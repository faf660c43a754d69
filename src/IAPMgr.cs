/// <summary>
/// Returns the ConfigIAP item whose id equals the given tier, or null.
/// </summary>
public class IAPMgr : Singleton<IAPMgr>
{
    public ConfigIAP.Item getItem(int price)
    {
        return ConfigIAP.Instance.items.Find(item => item.id == price);
    }
}
