/*
 * Tutorial dependency that, on Initialize, sets each TutorialScrollbar of the configured type
 * under the currently active screens to ScrollValue, then reports itself satisfied. Cease does
 * nothing, so the scroll position stays as set.
 */
using LorvaTor;
using LorvaTor.ScreenModule;
using LorvaTor.TutorialModule;
using System.Linq;
using UnityEngine;

public class ScrollbarDependency : TutorialDependency
{
    public float ScrollValue;
    public ETutorialScrollbarType ScrollbarType;

    protected override void Initialize()
    {
        var step = TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep;


        var screens = MonoSingleton<ScreenManager>.Instance.GetActiveScreens();

        for (int i = 0; i < screens.Count; i++)
        {
            // Passing true includes inactive children, so scrollbars on hidden parts of an active
            // screen are also moved.
            var scrollbars = screens[i].transform.GetComponentsInChildren<TutorialScrollbar>(true).ToList();

            foreach (var scrollbar in scrollbars)
            {
                if (scrollbar != null && scrollbar.ScrollbarType == this.ScrollbarType)
                {
                    scrollbar.Scrollbar.value = ScrollValue;
                }
            }
        }

        IsSatisfied = true;
    }

    public override void Cease()
    {
    }

}
