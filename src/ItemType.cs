/// <summary>
/// Kind of BaseItem: a single prop or an item list.
/// </summary>
public enum ItemType
{
    Prop,
    ItemList,
}
