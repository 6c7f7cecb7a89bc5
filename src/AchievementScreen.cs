/*
 * Builds the achievement list screen when it starts. It creates one AchievementPanel for each
 * progression entry that is not hidden, stores each panel in a dictionary keyed by achievement ID,
 * and selects the first panel created. Every click goes through OnPanelSelected. That method tells
 * the previously selected panel to drop its highlight, records the new ID in m_CurrentPanelID, and
 * refreshes the detail area through SetData.
 */
using LorvaTor;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LorvaTor.ScreenModule;
using LorvaTor.AchievementModule;
using TMPro;

public class AchievementScreen : BaseScreen
{
    #region Panel Variables

    //Achievements
    [Header("Achievements")]
    [SerializeField] AchievementPanel   AchievementPanel                = null;
    [SerializeField] Transform          AchievementPanelContainer       = null;
    [SerializeField] Image              AchievementBigIcon              = null;
    [SerializeField] TextMeshProUGUI    AchievementTitle                = null;
    [SerializeField] TextMeshProUGUI    AchievementDescription          = null;
    [SerializeField] TextMeshProUGUI    AchievementTextProgress         = null;
    [SerializeField] TextMeshProUGUI    AchievementTextTotal            = null;
    [SerializeField] Color              AchievementCompleted            = Color.white;
    [SerializeField] Color              AchievementNotCompleted         = Color.white;
    /// <summary>
    /// Starts at the default enum value until a panel is selected; OnPanelSelected uses it to find
    /// the previously selected panel in m_PanelDictionary.
    /// </summary>
    EAchievementList                    m_CurrentPanelID;

    Dictionary<EAchievementList, AchievementPanel> m_PanelDictionary = new Dictionary<EAchievementList, AchievementPanel>();
    #endregion

    private void Start()
    {
        bool isFirstAchievementPanel = false;
        // Progression is read by enum position, so the configuration list must hold one entry per
        // enum value in enum order; Invalid has no entry.
        for (int i = 0; i < typeof(EAchievementList).GetEnumNames().Length - 1; i++)
        {
            AchievementProgression currentProgression = MonoSingleton<ApplicationManager>.Instance.Configuration.AchievementProgression[i];

            // Hidden achievements get no panel and no dictionary entry.
            if (MonoSingleton<AchievementManager>.Instance.IsAchievementHidden(currentProgression.AchievementID))
                continue;

            AchievementPanel achievementPanel = Instantiate(AchievementPanel, AchievementPanelContainer);
            achievementPanel.Initialize(currentProgression, OnPanelSelected);

            // Dictionary.Add throws if two progression entries share the same achievement ID.
            m_PanelDictionary.Add(currentProgression.AchievementID, achievementPanel);

            if (!isFirstAchievementPanel)
            {
                // Select fires the button click, so OnPanelSelected runs and the detail area is
                // filled as soon as the screen starts.
                achievementPanel.Select();
                isFirstAchievementPanel = true;
            }
        }
    }

    private void SetData(EAchievementList aAchievementType)
    {
        AchievementBigIcon.sprite           = MonoSingleton<AchievementManager>.Instance.GetAchievementIcon(aAchievementType);
        AchievementTitle.text               = MonoSingleton<AchievementManager>.Instance.GetAchievementTitle(aAchievementType);
        AchievementDescription.text         = MonoSingleton<AchievementManager>.Instance.GetAchievementDescription(aAchievementType);
        AchievementTextProgress.text        = MonoSingleton<AchievementManager>.Instance.GetProgressAchievement(aAchievementType).ToString();
        // Progress and total go to separate texts, for example "3" and " / 5".
        AchievementTextTotal.text           = " / " + MonoSingleton<AchievementManager>.Instance.GetNumberOfStepsAchievement(aAchievementType).ToString();

        // Indexes the configuration list by enum value, which relies on the one-entry-per-value
        // ordering described in Start.
        if (MonoSingleton<ApplicationManager>.Instance.Configuration.AchievementProgression[(int)aAchievementType].AchievementActivated)
            AchievementTextProgress.color = AchievementCompleted;
        else
            AchievementTextProgress.color = AchievementNotCompleted;
    }
    
    public void OnPanelSelected(AchievementPanel aPanel)
    {
        // When the same panel is clicked again, the unhighlight step is skipped but the data is
        // still refreshed.
        if (m_CurrentPanelID != aPanel.AchievementID)
        {
            // The previous panel compares itself with aPanel and turns its highlight off; the new
            // panel has already highlighted itself through its own listener.
            m_PanelDictionary[m_CurrentPanelID].OnPanelSelected(aPanel);
            m_CurrentPanelID = aPanel.AchievementID;
        }

        SetData(m_CurrentPanelID);
    }
}
