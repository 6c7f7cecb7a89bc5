// Stand-in for the GOG Galaxy SDK (namespace Galaxy.Api): the calls that the game makes. It answers as a
// machine where the Galaxy client is not running: no overlay, no web page shown.
namespace Galaxy.Api
{
    public enum OverlayState
    {
        OVERLAY_STATE_UNDEFINED,
        OVERLAY_STATE_NOT_SUPPORTED,
        OVERLAY_STATE_DISABLED,
        OVERLAY_STATE_FAILED_TO_INITIALIZE,
        OVERLAY_STATE_INITIALIZED
    }

    public interface IUtils
    {
        OverlayState GetOverlayState();
        void ShowOverlayWithWebPage(string url);
    }

    public static class GalaxyInstance
    {
        private class NoClientUtils : IUtils
        {
            public OverlayState GetOverlayState() { return OverlayState.OVERLAY_STATE_UNDEFINED; }

            public void ShowOverlayWithWebPage(string url) { }
        }

        private static readonly IUtils s_Utils = new NoClientUtils();

        public static IUtils Utils() { return s_Utils; }
    }
}
