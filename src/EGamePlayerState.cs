/// <summary>
/// Player states for a game; None is 0, the default.
/// </summary>
public enum EGamePlayerState
{
    None,
    Waiting,
    WithAI,
    WithHuman,
    InLobby
}
