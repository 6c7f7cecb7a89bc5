/// <summary>
/// Agent kinds: Human is 0, AI is 1, and Count is 2, the number of kinds before it.
/// </summary>
public enum EAgentType
{
    Human,
    AI,
    Count
}
