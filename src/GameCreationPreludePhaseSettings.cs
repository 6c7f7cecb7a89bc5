/// <summary>
/// Toggle setting mapped to UsePreludePhase, saved as 1 when on and 0 when off.
/// </summary>
public class GameCreationPreludePhaseSettings : GameCreationToggleSetting
{
	public override int GetSavedValue()
	{
		return _gameParameters.UsePreludePhase;
	}
	public override void Save()
	{
		_gameParameters.UsePreludePhase = Value ? 1 : 0;
	}
}
