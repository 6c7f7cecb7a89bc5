/// <summary>
/// Panels used in game creation; None is 0 and the default.
/// </summary>
public enum ECreationPanel
{
    None,
    GameSettings,
    InvitePlayers,
    SelectAI,
    GameInfoLocal,
    GameInfoOnline,
    ChatLobby,
}
