/// <summary>
/// Users get the provider in Begin and stop using it at End.
/// </summary>
public interface IServiceUser
{
	void Begin(IServiceProvider aServiceProvider);
	void End();
}
