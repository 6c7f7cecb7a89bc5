/// <summary>
/// Toggle row that saves its state in the UseTR63 parameter as 1 or 0.
/// </summary>
public class GameCreationUseTR63Settings : GameCreationToggleSetting
{
    public override void Save()
    {
        _gameParameters.UseTR63 = Value ? 1 : 0;
    }

    public override int GetSavedValue()
    {
        return _gameParameters.UseTR63;
    }
}
