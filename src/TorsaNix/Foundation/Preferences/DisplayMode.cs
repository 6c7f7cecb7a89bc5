namespace TorsaNix.Foundation.Preferences
{
    /// <summary>
    /// Size class of the interface: Small on phones, Regular on tablets, Big on desktops.
    /// </summary>
    public enum DisplayMode
    {
        Unknown,
        Small,
        Regular,
        Big
    }
}
