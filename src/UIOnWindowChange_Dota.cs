public static class UIOnWindowChange_Dota
{
	// A run needs none of the home screens: they are let go when it starts and built again after it.
	public static void OnWindowChange(UIWindowId id)
	{
		if (id == UIWindowId.Running)
		{
			UIWindowMount.RemoveWindows(UIControl.windowGroups[UIGroup.Home]);
		}
	}
}
