/// <summary>
/// UI controller steps: setup, event registration, and a hook after configs load.
/// </summary>
public interface IUIControl
{
	void Init();
	void RegistEvents();
	void OnConfigLoadFinish();
}
