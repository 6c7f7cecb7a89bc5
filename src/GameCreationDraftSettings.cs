/// <summary>
/// Toggle setting that reads and writes IsDraftVariantGame, saving 1 when enabled and 0 otherwise.
/// </summary>
public class GameCreationDraftSettings : GameCreationToggleSetting
{
	public override int GetSavedValue()
	{
		return _gameParameters.IsDraftVariantGame;
	}

	public override void Save()
	{
		_gameParameters.IsDraftVariantGame = Value ? 1 : 0;
	}
}
