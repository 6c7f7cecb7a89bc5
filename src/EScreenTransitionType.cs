/// <summary>
/// Kind of value a screen transition sets: Trigger, Bool, Int or Float.
/// </summary>
public enum EScreenTransitionType
{
	Trigger,
	Bool,
	Int,
	Float
}
