/*
 * Whenever the action panel is shown, lights one completion indicator for each bit set in the
 * subclass's purchased-amount mask.
 */
using LorvaTor;
using System.Collections.Generic;
using UnityEngine;

public abstract class AchievementPanelBase : ActionPanelBase
{
    [Header("Sub Header")]
    [SerializeField] List<GameObject> AchievementCompletionIndicators = null;

    protected abstract int GetPurchasedAmount();

    public override void ShowPanel(bool aValue)
    {
        base.ShowPanel(aValue);

        if (aValue)
            UpdateAchievementCompletionIndicators();
    }

    protected void UpdateAchievementCompletionIndicators()
    {
        // For example, a mask of 0b0110 gives 2, so indicators 0 and 1 turn on and the rest turn
        // off. A count larger than the list simply lights every indicator.
        int amountOfAchievementsOfType = BitMaskHelper.GetBinaryValueAmount(GetPurchasedAmount());

        for (int i = 0; i < AchievementCompletionIndicators.Count; i++)
        {
            AchievementCompletionIndicators[i].SetActive(i < amountOfAchievementsOfType);
        }
    }
}
