/// <summary>
/// Serializable item list that ItemListMgr finds by index.
/// </summary>
[System.Serializable]
public class ItemArray
{
    public int index;
    public BaseItem[] itemArr;
}
