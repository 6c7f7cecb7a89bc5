/*
 * Acts as one selectable entry in the achievement list. Initialize fills the icon and the
 * completed or not-completed image from a progression record. It then wires two click listeners:
 * the owner's selection callback first, then this panel's own highlight. The listeners are kept in
 * a list so ResetCallbacks can remove exactly those delegates when the panel is re-initialized or
 * disabled. Select fires the button's click, so programmatic selection runs the same path as a
 * user click.
 */
using LorvaTor;
using System;
using System.Collections.Generic;
using LorvaTor.AchievementModule;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AchievementPanel : MonoBehaviour
{
    //Achievements
    [SerializeField] Image              Icon                                = null;
    [SerializeField] GameObject         ImgCompleted                        = null;
    [SerializeField] GameObject         ImgNotCompleted                     = null;
    [SerializeField] GameObject         ImgSelected                         = null;
    [SerializeField] Button             m_SelectButton                      = null;
    /// <summary>
    /// Holds the exact delegate instances given to onClick, because a lambda can only be removed
    /// with the same instance that was added.
    /// </summary>
    List<UnityAction>                   m_SelectCallbackList                = new List<UnityAction>();

    //==============================================================
    // GETTERS & SETTERS
    //==============================================================
    public EAchievementList AchievementID { get; private set; }

    //==============================================================
    // BEHAVIOURS
    //==============================================================
    private void OnDisable()
    {
        // After a disable the button has no listeners until Initialize is called again.
        ResetCallbacks();
    }

    private void ResetCallbacks()
    {
        if(m_SelectButton != null)
            m_SelectCallbackList.ForEach(callback => m_SelectButton.onClick.RemoveListener(callback));

        m_SelectCallbackList.Clear();
    }

    public void Initialize(AchievementProgression aAchievementProgression, Action<AchievementPanel> aSelectionCallback)
    {
        // Removing the earlier listeners first keeps repeated Initialize calls from stacking
        // duplicate callbacks.
        ResetCallbacks();
        AchievementID = aAchievementProgression.AchievementID;
        Icon.sprite   = MonoSingleton<AchievementManager>.Instance.GetAchievementIcon(AchievementID);
        ImgCompleted.SetActive(aAchievementProgression.AchievementActivated);
        ImgNotCompleted.SetActive(!aAchievementProgression.AchievementActivated);
        m_SelectCallbackList.Add(() => aSelectionCallback(this));
        // Passing this panel turns its own highlight on. Other panels are turned off when the
        // owner calls their OnPanelSelected with the new panel.
        m_SelectCallbackList.Add(() => OnPanelSelected(this));
        // Listeners run in the order they were added, so the owner's callback runs before this
        // panel highlights itself.
        m_SelectCallbackList.ForEach(callback => m_SelectButton.onClick.AddListener(callback));
    }

    public void Select()
    {
        m_SelectButton.onClick.Invoke();
    }

    public void OnPanelSelected(AchievementPanel aPanel)
    {
        // Calling this on a previously selected panel with the new one clears its highlight.
        ImgSelected.SetActive(this == aPanel);
    }
}
