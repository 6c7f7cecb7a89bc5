/// <summary>
/// Scenes: None (0) or Gamescene.
/// </summary>
public enum EScene
{
	None,
	Gamescene
}
