/// <summary>
/// Tutorial popup positions; None is 0, the default.
/// </summary>
public enum ETutorialPopupType
{
	None,
	Centered,
	Top,
	Left,
	Right
}
