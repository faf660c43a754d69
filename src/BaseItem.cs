/// <summary>
/// Serializable item grant of a type, an id and a count.
/// </summary>
[System.Serializable]
public class BaseItem
{
    public ItemType type;
    public int id;
    public int num;

    public static BaseItem Create(ItemType type, int id, int num)
    {
        return new BaseItem { type = type, id = id, num = num };
    }
}
