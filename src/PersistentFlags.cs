/// <summary>
/// Flags for PersisitentAttribute; each name is its save key.
/// </summary>
public enum PersistentFlags
{
	PersistentDoubleGolds,
}
