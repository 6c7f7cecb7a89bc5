/// <summary>
/// Screen transitions; None is 0 and the default.
/// </summary>
public enum EScreenTransition
{
	None,
	DefaultTransition
}
