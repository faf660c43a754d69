/// <summary>
/// Window groups; UIControl.windowGroups lists each group's windows for removal together.
/// </summary>
public enum UIGroup
{
	Home,
	Running,
}
