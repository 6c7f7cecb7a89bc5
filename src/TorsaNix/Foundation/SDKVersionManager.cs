namespace TorsaNix.Foundation
{
    public static class SDKVersionManager
    {
        //! The version the SDK's code was built as
        public static string Version()
        {
            return typeof(SDKVersionManager).Assembly.GetName().Version.ToString();
        }
    }
}
