/// <summary>
/// Serializable prop entry: index, kind and icon name.
/// </summary>
[System.Serializable]
public class PropInfo
{
    public int PropIndex;
    public Prop.Type PropType;
    public string PropIconName;
}
