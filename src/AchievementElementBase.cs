/*
 * Displays one purchasable achievement as a selectable action element. GetCost picks a price from
 * the subclass's cost list, using the number of bits set in the purchased-amount mask as the
 * index. IsEnabledSpecific requires three checks to pass. UpdateElement looks up which player, if
 * any, bought this element type, and switches to a completed look tinted with that buyer's colour
 * and corporation icon. m_IsCompleted is written during updates and read by OnSelectionChanged, so
 * the highlight reflects the most recent update.
 */
using LorvaTor;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public abstract class AchievementElementBase : ActionElementBase
{
    //==============================================================
    // INTERFACE ATTRIBUTES
    //==============================================================

    [Header("Completed Panel")]
    [SerializeField]
    GameObject      CompletedPanel              = null;
    [SerializeField]
    Image           PlayerUsageIndicatorImage   = null;

    [SerializeField]
    Image           CorporationImage            = null;

    [Header("Completed Highlight")]
    [SerializeField]
    GameObject      CompletedHighlight          = null;

    [Header("Completed")]
    [SerializeField]
    GameObject      CompletedBackground         = null;

    [Header("General Infos")]
    [SerializeField]
    protected Image             AchievementImage    = null;
    [SerializeField]
    protected TextMeshProUGUI   AchievementName     = null;

    /// <summary>
    /// Written only by UpdatePlayerUsagePanel; OnSelectionChanged reads it, so the highlight
    /// follows the latest UpdateElement call.
    /// </summary>
    bool m_IsCompleted = false;

    #region InheritanceVariables
    /// <summary>
    /// Each pair maps an element type (Item1) to the buyer's local player ID (Item2); null entries
    /// are skipped by GetBuyerLocalID.
    /// </summary>
    protected abstract IEnumerable<Eppy.TupleLH<int, int>> GetAchievements();
    protected abstract int GetPurchasedAmount();
    protected abstract List<int> GetCostList();
    protected abstract int GetPurchasedAchievement();
    protected abstract bool HasAvailableAchievements();
    #endregion

    //==============================================================
    // INTERFACE METHODS
    //==============================================================

    private int GetBuyerLocalID()
    {
        IEnumerable<Eppy.TupleLH<int, int>> achievements = GetAchievements();

        // -1 means nobody bought this type; UpdatePlayerUsagePanel treats any value above -1 as
        // completed.
        int localID = -1;

        // The first pair matching this element type wins, and any later pairs for the same type
        // are ignored.
        foreach(Eppy.TupleLH<int, int> achievementData in achievements)
        {
            if(achievementData != null && achievementData.Item1 == GetElementType())
            {
                localID = achievementData.Item2;
                break;
            }
        }
        
        return localID;
    }

    protected override void OnSelectionChanged(bool IsSelected)
    {
        // The highlight is visible only while the element is completed and not selected, so
        // selecting a completed element hides it.
        CompletedHighlight.SetActive(m_IsCompleted && !IsSelected);
    }

    protected override int GetCost()
    {
        List<int> costList = GetCostList();

        // Counting set bits, for example a mask of 0b101 gives 2, so the price becomes
        // costList[2].
        int amountOfAchievementsOfType = BitMaskHelper.GetBinaryValueAmount(GetPurchasedAmount());

        // With 3 costs and 5 purchases the index is clamped to 2, so the last cost is reused; the
        // list needs at least one entry for the index to stay non-negative.
        amountOfAchievementsOfType = Mathf.Min(amountOfAchievementsOfType, costList.Count - 1);

        return costList[amountOfAchievementsOfType];
    }

    protected override bool IsEnabledSpecific()
    {
        int purchasedAchievements   = GetPurchasedAchievement();

        int elementType             = GetElementType();

        EActionType actionType     = GetActionType();
        
        // All three checks must pass: the subclass still has achievements, this type's bit is not
        // set in the purchased mask, and the current player meets the requirement for this action
        // type.
        return  HasAvailableAchievements()                                                                                                              &&
                !BitMaskHelper.HasFlags(purchasedAchievements, elementType)                                                                             &&
                AchievementHandler.HasRequirement(actionType, elementType, GameManager.Instance.Game.GameInfo.CurrentPlayerLocalId); 
    }

    public override void UpdateElement()
    {
        base.UpdateElement();
        // Runs after the base update so the completed state is applied last.
        UpdatePlayerUsagePanel();
    }

    private void UpdatePlayerUsagePanel()
    {
        int buyerLocalId = GetBuyerLocalID();

        // Keeping the previous value means the three completed visuals are toggled only when the
        // state actually changes.
        bool wasCompleted = m_IsCompleted;
        m_IsCompleted = buyerLocalId > -1;

        if(wasCompleted != m_IsCompleted)
        {
            CompletedPanel.SetActive(m_IsCompleted);
            CompletedHighlight.SetActive(m_IsCompleted);
            CompletedBackground.SetActive(m_IsCompleted);
        }

        // The buttons are hidden on every update while completed, not only when the state changes.
        if(m_IsCompleted)
        {
            UseButton.gameObject.SetActive(!m_IsCompleted);
            UnavailableButton.gameObject.SetActive(!m_IsCompleted);

            // The buyer's board data supplies both the colour used for the indicator and the
            // corporation used for the icon.
            TM_PlayerBoardData playerBoardData = GameManager.Instance.Game.GameData.GetPlayerBoardData(buyerLocalId);
            PlayerColorDefinition playerColorDefinition = GameManager.Instance.DataSet.ColorBank.GetPlayerColorDefinition(playerBoardData.PlayerColor);
            PlayerUsageIndicatorImage.color = playerColorDefinition.MainColor;

            TM_CorporationDataInfo corpDataInfo = GameManager.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(playerBoardData.Corporation);

            CorporationImage.sprite = corpDataInfo.PlayerTabIcon;
        }
    }
}
