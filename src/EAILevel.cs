/// <summary>
/// Difficulty of a computer opponent. None (-1) marks a human seat; the playable levels run from
/// 0 (Easy) to 2 (Hard), which is the range the launch arguments accept. The agent and the rules
/// name the same levels under their own words, so those names are aliases of the three levels.
/// </summary>
public enum EAILevel
{
    None = -1,
    Easy = 0,
    Medium = 1,
    Hard = 2,

    // Names used by the AI agent: Normal plays at random, Difficult and Premium play the best action.
    Normal = Easy,
    Difficult = Medium,
    Premium = Hard,

    // Names used by the card rules.
    Mid = Medium,
    MEDIUM_6 = Medium,
}
