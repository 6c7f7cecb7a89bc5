/// <summary>
/// Screen layers in order, with Background at 0; Count is 7, the number of layers.
/// </summary>
public enum EScreenLayer
{
	Background,
	Main,
	Popup,
	Tutorial,
	HUD,
	Transition,
	Debug,
	Count
}
