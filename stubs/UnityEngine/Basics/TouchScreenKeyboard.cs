// Stand-in for UnityEngine.TouchScreenKeyboardType (Unity engine): the kind of on-screen keyboard a field asks for.
namespace UnityEngine
{
    public enum TouchScreenKeyboardType
    {
        Default = 0,
        ASCIICapable = 1
    }
}
