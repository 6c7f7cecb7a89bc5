/// <summary>
/// How a debug entry acts: Toggle, Trigger, Auto or Comment.
/// </summary>
public enum EDebugType
{
    Toggle,
    Trigger,
    Auto,
    Comment
}
