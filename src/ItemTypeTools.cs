/// <summary>
/// Tests whether an ItemType is a prop or an item list.
/// </summary>
public static class ItemTypeTools
{
    public static bool isProp(ItemType t)
    {
        return t == ItemType.Prop;
    }

    public static bool isItemList(ItemType t)
    {
        return t == ItemType.ItemList;
    }
}
