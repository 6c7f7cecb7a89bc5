/// <summary>
/// Toggle setting backed by the UseBotSwap game parameter, stored as 1 for on and 0 for off.
/// </summary>
public class GameCreationBotSwapSettings : GameCreationToggleSetting
{
	public override int GetSavedValue()
	{
		return _gameParameters.UseBotSwap;
	}

	public override void Save()
	{
		_gameParameters.UseBotSwap = Value ? 1 : 0;
	}
}
