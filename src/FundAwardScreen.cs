/*
 * Fund award panel: FundAwardInitInfo carries a purchase cost and a callback taking an int, which
 * InitInfo hands to every action element before refreshing rewards, completion indicators and
 * elements.
 */
using System;


using LorvaTor;
using LorvaTor.ScreenModule;
using LorvaTor.Localization;
public class FundAwardInitInfo
{
    public int CostToBuy;
    public Action<int> Callback;
}

public class FundAwardScreen : AwardsPanel
{
    public override void InitInfo(object aInfo)
    {
        base.InitInfo(aInfo);

        // A direct cast, so any other init type throws InvalidCastException.
        var fundAwardInitInfo = (FundAwardInitInfo)aInfo;

        InitializeFundAwardElements(fundAwardInitInfo.CostToBuy, fundAwardInitInfo.Callback);

        UpdateRewardAmount();
        UpdateAchievementCompletionIndicators();
        UpdateElements();
    }

    private void InitializeFundAwardElements(int aCostToBuy, Action<int> aCallback)
    {
        // Every element in m_ActionElements must be a FundAwardElement or the cast throws.
        foreach (var actionElement in m_ActionElements)
        {
            ((FundAwardElement)actionElement).Initialize(aCostToBuy, aCallback);
        }
    }

    public override void HideScreen()
    {
        // Hides through the HUD screen manager with false and skips base.HideScreen.
        MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.HideScreen(this, false);
    }
}
