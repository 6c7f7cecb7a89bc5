/*
 * Pairs a screen key with the init object that was passed to it.
 */
namespace LorvaTor.ScreenModule
{
    public class ScreenHistoryData
    {
        public EScreen Screen;
        public object InitInfo;
    }
}
