/// <summary>
/// Toggle setting that stores whether the game is ranked in IsRankedGame, as 1 or 0.
/// </summary>
public class GameCreationRankedSettings : GameCreationToggleSetting
{
	public override int GetSavedValue()
	{
		return _gameParameters.IsRankedGame;
	}

	public override void Save()
	{
		_gameParameters.IsRankedGame = Value ? 1 : 0;
	}
}
