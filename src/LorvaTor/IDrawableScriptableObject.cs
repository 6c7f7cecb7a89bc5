namespace LorvaTor
{
    /// <summary>
    /// Marks a <b><c>ScriptableObject</c></b> whose fields the Inspector draws in place where it is
    /// referenced (see <see cref="DrawScriptableObjectAttribute"/>).
    /// </summary>
    public interface IDrawableScriptableObject
    {
    }
}
