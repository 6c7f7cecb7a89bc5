/// <summary>
/// Linear plus the In, Out and InOut forms of six curves, for 19 members in all.
/// </summary>
public enum EaseType
{
	Linear,
	QuadIn, QuadOut, QuadInOut,
	CubeIn, CubeOut, CubeInOut,
	BackIn, BackOut, BackInOut,
	ExpoIn, ExpoOut, ExpoInOut,
	SineIn, SineOut, SineInOut,
	ElasticIn, ElasticOut, ElasticInOut
}
