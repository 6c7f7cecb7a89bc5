/// <summary>
/// Groups of debug entries, from MainMenu at 0 through AI at 9.
/// </summary>
public enum EDebugCategory
{
    MainMenu,
    Gameplay,
    Cards,
    Resources,
    Achievements,
    InitGame,
    Network,
    Experimental,
    GameSetup,
    AI
}
