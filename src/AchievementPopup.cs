/*
 * Shows a short-lived achievement popup. InitInfo fills the icon and title for the achievement
 * passed in. Start then runs a coroutine that waits m_TimeActive seconds, hides the screen, waits
 * m_TimeAnimeOut seconds, and finally tells AchievementManager that the showcase has ended.
 */
using System.Collections;
using System.Collections.Generic;
using LorvaTor;
using LorvaTor.AchievementModule;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AchievementPopup : BaseScreen
{
    [SerializeField] Image              AchievementIcon         = null;
    [SerializeField] TextMeshProUGUI    AchievementTextTotal    = null;
    [SerializeField] int                m_TimeActive;
    [SerializeField] int                m_TimeAnimeOut;

    // Start is called before the first frame update
    void Start()
    {
        // The coroutine runs on the manager rather than on this object, so it keeps running after
        // this screen is hidden.
        MonoSingleton<AchievementManager>.Instance.StartCoroutine(ShowPopup());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override void InitInfo(object aInitInfo = null)
    {
        // aInitInfo must be a boxed EAchievementList; a null or a value of another type makes the
        // unboxing cast throw.
        EAchievementList achievementName = (EAchievementList)aInitInfo;
        AchievementIcon.sprite = MonoSingleton<AchievementManager>.Instance.GetAchievementIcon(achievementName);
        AchievementTextTotal.text = MonoSingleton<AchievementManager>.Instance.GetAchievementTitle(achievementName);
    }

    IEnumerator ShowPopup()
    {
        // Both delays are ints, so they count whole seconds only.
        yield return new WaitForSeconds(m_TimeActive);

        MonoSingleton<ScreenManager>.Instance.HideScreen(this, false);

        yield return new WaitForSeconds(m_TimeAnimeOut);

        MonoSingleton<AchievementManager>.Instance.AchievementShowcaseEnd();
    }
}
