/*
 * Pauses the game flow and shows a one-button popup with the localized text for the configured
 * key, and pressing OK resumes the flow. While the flow is paused, TM_StateMachine.Update skips
 * its states.
 */
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using LorvaTor.StateMachine;
using System;
using UnityEngine;

public class DisplayPopupState : USerializableState
{
    [SerializeField]
    [Tooltip("The localization key to display in the popup.")]
    private string m_LocalizationKey;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        GameFlow gameFlow = aServiceProvider.GetCurrentGame().GameFlow;
        gameFlow.Pause();

        GenericPopupInfo info = new GenericPopupInfo() {
            OkButtonCallback = () => gameFlow.Resume(false) };

        GenericPopup.Show(EGenericPopupPreset.YesOnly, LocalizationInterface.GetLocalizedText(m_LocalizationKey), info);
    }

    public override void Update()
    {
    }

    public override void End()
    {
    }
}
