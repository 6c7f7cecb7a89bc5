/*
 * Shows exactly one panel from a list of animation speed panels and lets the user step through
 * them with wrap-around. Start selects the panel whose AnimationSpeedConfig equals the stored
 * AnimationSpeedFactor, and then hides all the others. Each previous/next click moves the index
 * one step and refreshes which panel is visible. It then raises
 * SettingsAnimationSpeedFactorChangedEvent with the configured value as the old value and the
 * newly shown panel's config as the new value.
 */
using System;
using System.Collections.Generic;
using LorvaTor;
using LorvaTor.Events;
using LorvaTor.Variables;
using UnityEngine;

public class AnimationSpeedSettingPanel : MonoBehaviour
{
    [Header("Events")]
    public UnitySenderArgsEvent SettingsAnimationSpeedFactorChangedEvent;

    [Space]

    [SerializeField]
    private List<HUD_AnimationSpeedPanel> m_AnimationSpeedPanelList;

    private int m_CurrentAnimSpeedPanelIndex = 0;

    /// <summary>
    /// Returns null when the list is missing or empty, and otherwise the panel at the current
    /// index; callers rely on the index already being kept in range by
    /// ChangeAnimationSpeedPanelIndex.
    /// </summary>
    private HUD_AnimationSpeedPanel m_CurrentAnimationSpeedPanel
    {
        get
        {
            // No list or it is empty
            if (m_AnimationSpeedPanelList == null || m_AnimationSpeedPanelList.Count <= 0)
            {
                return null;
            }

            return m_AnimationSpeedPanelList[m_CurrentAnimSpeedPanelIndex];
        }
    }

    void Start()
    {
        HUD_AnimationSpeedPanel animationSpeedPanel = m_AnimationSpeedPanelList.Find(panel => panel.AnimationSpeedConfig == MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.AnimationSpeedFactor);
        // IndexOf yields -1 when no panel matches the stored factor; the zero-step call below
        // wraps that to the last panel, e.g. with 3 panels -1 becomes 2.
        m_CurrentAnimSpeedPanelIndex = m_AnimationSpeedPanelList.IndexOf(animationSpeedPanel);

        ChangeAnimationSpeedPanelIndex(0);
        RefreshPanelDisplay();
    }

    void ChangeAnimationSpeedPanelIndex(int aDirection)
    {
        // No list or it is empty
        if (m_AnimationSpeedPanelList == null || m_AnimationSpeedPanelList.Count <= 0)
        {
            return;
        }

        // Math.Sign reduces any step to -1, 0 or 1, so larger arguments still move a single panel
        // and 0 only normalises the index.
        int sign = Math.Sign(aDirection);

        // C# % keeps the sign of the left operand, so the loop adds Count back; e.g. index 0, step
        // -1, 3 panels: -1 % 3 = -1, then (-1 + 3) % 3 = 2, while index 2, step +1 gives 3 % 3 =
        // 0.
        int newIndex = (m_CurrentAnimSpeedPanelIndex + sign) % m_AnimationSpeedPanelList.Count;
        while (newIndex < 0) newIndex = ((newIndex + m_AnimationSpeedPanelList.Count) % m_AnimationSpeedPanelList.Count);

        m_CurrentAnimSpeedPanelIndex = newIndex;
    }

    void RefreshPanelDisplay()
    {
        for (int i = 0; i < m_AnimationSpeedPanelList.Count; i++)
        {
            // Get panel's game object
            GameObject panelGameObject = m_AnimationSpeedPanelList[i].gameObject;
            // Activate only the current panel and deactivate the other ones
            panelGameObject.SetActive(i == m_CurrentAnimSpeedPanelIndex);
        }
    }

    void UpdateSetting(AnimationSpeedVariable aNewValue)
    {
        // The old value comes from the panel that matches the factor still held in configuration,
        // not from the previous index; this method does not write the setting itself.
        HUD_AnimationSpeedPanel animationSpeedPanel = m_AnimationSpeedPanelList.Find(panel => panel.AnimationSpeedConfig == MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.AnimationSpeedFactor);
        AnimationSpeedSettingsChangedArgs animationSpeedSettingsChangedArgs = ScriptableObject.CreateInstance<AnimationSpeedSettingsChangedArgs>();
        animationSpeedSettingsChangedArgs.OldValue = animationSpeedPanel.AnimationSpeedConfig;
        animationSpeedSettingsChangedArgs.NewValue = aNewValue;
        if (SettingsAnimationSpeedFactorChangedEvent != null)
        {
            SettingsAnimationSpeedFactorChangedEvent.Invoke(this, animationSpeedSettingsChangedArgs);
        }
    }

    public void OnAnimationSpeedPreviousClick()
    {
        ChangeAnimationSpeedPanelIndex(-1);
        RefreshPanelDisplay();
        UpdateSetting(m_CurrentAnimationSpeedPanel.AnimationSpeedConfig);
    }

    public void OnAnimationSpeedNextClick()
    {
        ChangeAnimationSpeedPanelIndex(1);
        RefreshPanelDisplay();
        UpdateSetting(m_CurrentAnimationSpeedPanel.AnimationSpeedConfig);
    }
}
