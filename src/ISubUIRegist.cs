/// <summary>
/// UI helper that adds its dispatcher handlers in Regist and takes them off in Remove.
/// </summary>
public interface ISubUIRegist
{
	void Regist();
	void Remove();
}
