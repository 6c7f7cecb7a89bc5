/// <summary>
/// Tutorial scrollbar kinds: StandardProject, Milestones or Awards.
/// </summary>
public enum ETutorialScrollbarType
{
	StandardProject,
	Milestones,
	Awards,
}
