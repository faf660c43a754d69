/// <summary>
/// Four display kinds, Normal through Box, valued 0 to 3.
/// </summary>
public enum PurchaseShowType
{
    Normal,
    Prop,
    Gift,
    Box,
}
