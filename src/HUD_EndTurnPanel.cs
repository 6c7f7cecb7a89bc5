/*
 * Runs the end turn button. SetButtonText picks the label from the number of actions left and
 * records that number. OnEndTurnSelected later reads it to decide whether to end the turn at once
 * or ask for confirmation first. EndTurn raises TM_Player's end turn event for the current player
 * and plays either a pass sound or an end turn sound. m_IsEndTurnSelected blocks repeated clicks
 * until the turn ends or the popup is declined, and showing or hiding the panel swaps it with a
 * spacer object.
 */
using TMPro;
using UnityEngine;

using System.Collections.Generic;
using LorvaTor;
using LorvaTor.Audio;
using LorvaTor.EltaVio;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;

public class HUD_EndTurnPanel : MonoBehaviour
{
    [SerializeField]
    public TextMeshProUGUI Text;

    [SerializeField]
    private GameObject SpacerButton;

    [Header("Animations")]
    [SerializeField]
    private Animator EndTurnTextAnimator;

    /// <summary>
    /// Indexed by the number of actions left: 0 gives end turn, 1 gives skip and 2 gives pass. Solo
    /// games always use index 2.
    /// </summary>
    private readonly List<string> m_ActionButtonTextIDs = new List<string> { "Board/tab_endturn", "Board/tab_skip", "Board/tab_pass" };
    /// <summary>
    /// The last count passed to SetButtonText; it is 0 until the first call.
    /// </summary>
    int m_RemainingActions;

    bool m_EndTurnButtonIsPulsating = false;
    bool m_IsEndTurnSelected;

    public bool IsEnabled
    {
        get
        {
            return gameObject.activeInHierarchy;
        }
    }

    public void Initialize()
    {
        HideEndTurnButton();
    }

    #region Unity Methods

    public void Update()
    {
        // The animator is written only when its value differs, so other code just sets the flag
        // and the animator follows on the next frame.
        if (EndTurnTextAnimator.GetBool("IsPulsating") != m_EndTurnButtonIsPulsating)
        {
            EndTurnTextAnimator.SetBool("IsPulsating", m_EndTurnButtonIsPulsating);

        }
    }
    #endregion

    #region Button Methods

    public void OnEndTurnSelected()
    {
        if(m_IsEndTurnSelected)
        {
            return;
        }
        // Set first, so a second click while the popup is open returns early.
        m_IsEndTurnSelected = true;

        TriggerEndTurnTextAnimation(false);

        // Continue directly to EndTurn without Popup in end game
        if (GameManager.Instance.Game.GameFlow.CurrentPhase == EStateMachine.FinalPlantConversion
            ||  m_RemainingActions <= 0)
        {
            EndTurn();
            return;
        }

        GenericPopupInfo popupInfo = new GenericPopupInfo()
                                     {
                                         YesButtonCallback = EndTurn,
                                         NoButtonCallback = () =>
                                                            {
                                                                m_IsEndTurnSelected = false;
                                                            }
                                     };

        string confirmMessage = LocalizationInterface.GetLocalizedText("Menus/Confirm");
        
        AudioInterface.PlaySound("SFX_POPUP_OPEN", 1f);
        
        // With every action still available the turn is a pass, shown with the pass message in a
        // regular popup; otherwise TM_GenericPopup.ShowOptionnal shows the end turn message.
        if (m_RemainingActions == GameManager.Instance.DataSet.MaxNbActionPerTurn)
        {
            string passMessage = LocalizationInterface.GetLocalizedText("GameMessage/Pass");
            GenericPopup.Show(EGenericPopupPreset.YesNo, confirmMessage, passMessage, popupInfo);
        }
        else
        {
            string endTurnMessage = LocalizationInterface.GetLocalizedText("GameMessage/EndTurn");
            TM_GenericPopup.ShowOptionnal(EGenericPopupPreset.YesNo, confirmMessage, endTurnMessage, popupInfo);
        }
    }

    private void EndTurn()
    {
        // Clears the click guard so the button works again on the next turn.
        m_IsEndTurnSelected = false;
        string soundName = "";

        // Same test as in the popup: with MaxNbActionPerTurn at 2 and 2 actions left, the pass
        // sound plays; with 1 left, the end turn sound plays.
        if (m_RemainingActions == GameManager.Instance.DataSet.MaxNbActionPerTurn)
        {
            soundName = "SFX_INGAME_PASS";
        }
        else
        {
            soundName = "SFX_INGAME_ENDTURN";
        }

        EndTurnArgs args = new EndTurnArgs()
                           {
                               Player =  GameManager.Instance.Game.GameInfo.CurrentPlayer
                           };
        
        // The event is raised before the sound plays.
        TM_Player.RaiseEndTurn(this,args);

        AudioInterface.PlaySound(soundName, 1f);
    }

    #endregion

    #region Show/Hide

    public void ShowEndTurnButton(bool displayAtSoloPos = false)
    {
        gameObject.SetActive(true);

        if (SpacerButton != null)
        {
            SpacerButton.SetActive(false);
        }
    }

    public void HideEndTurnButton()
    {
        // The spacer takes the hidden panel's place in the layout.
        gameObject.SetActive(false);

        if (SpacerButton != null)
        {
            SpacerButton.SetActive(true);
        }
    }
    #endregion
    public void SetButtonText(int aCurrentPlayerActionsLeft)
    {
        // Counts of 3 or more only log a warning and leave the label unchanged, but they are still
        // recorded below.
        if(aCurrentPlayerActionsLeft < m_ActionButtonTextIDs.Count)
        {
            if (GameManager.Instance.Game.GameInfo.IsSoloModeGame())
            {
                Text.text = LocalizationInterface.GetLocalizedText(
                    m_ActionButtonTextIDs[2]);
            }
            else
            {
                Text.text = LocalizationInterface.GetLocalizedText(
                    m_ActionButtonTextIDs[aCurrentPlayerActionsLeft]);

                // Pulsing starts only at zero actions in multiplayer games; the solo branch never
                // starts it.
                if (aCurrentPlayerActionsLeft == 0)
                {
                    TriggerEndTurnTextAnimation(true);
                }
            }
        }
        else
        {
            Debug.LogWarning("Number of player actions left is not standard: " + aCurrentPlayerActionsLeft);
        }

        // Recorded for every count, including ones the label table cannot show.
        SetRemainingActions(aCurrentPlayerActionsLeft);
    }

    /// <summary>
    /// Used to update endturn confirmation popup
    /// </summary>
    private void SetRemainingActions(int aCurrentPlayerActionsLeft)
    {
        m_RemainingActions = aCurrentPlayerActionsLeft;
    }

    public void TriggerEndTurnTextAnimation(bool aAnimate)
    {
        m_EndTurnButtonIsPulsating = aAnimate;
    }
}
