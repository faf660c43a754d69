public class Price
{
    // The IAP tier: the key of ConfigIAP and the index the billing plugin is paid with.
    public int val;
}
