/*
 * Runs the in-game menu opened by the hamburger button: a canvas-group window, two sub-windows and
 * a list of buttons, with one button selected at a time. Selecting a button closes both
 * sub-windows, colors the button and makes it non-interactable. Settings and rules then open their
 * panel, while leaving, forfeiting and quitting show yes/no popups whose No answer clears the
 * selection. Closing the window also clears the selection.
 */
using System;
using System.Collections.Generic;
using LorvaTor;
using LorvaTor.Audio;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Image and color pair that can be edited in the inspector.
/// </summary>
[Serializable]
public class CustomColorIndicator
{
    public Image Image;
    public Color CustomColor;
}

public class HUD_HamburgerButton : MonoBehaviour
{
    [Header("Windows")]
    [SerializeField]
    private CanvasGroup Window;

    [SerializeField]
    private CanvasGroup SettingsSubWindow;
        
    [SerializeField]
    private CanvasGroup RulesSubWindow;

    [Header("Buttons")]
    [SerializeField]
    private List<Button> Buttons;

    [Header("Colors")]
    [SerializeField]
    private Color SelectedColor;
        
    [SerializeField]
    private Color UnselectedColor;

    [SerializeField]
    private Color OnColor;

    [SerializeField]
    private Color OffColor;

    /// <summary>
    /// Tracks whether the window is shown, so a press asking for the current state can be ignored.
    /// </summary>
    private bool m_IsOpened;
    private Button m_CurrentButton;

    private void Awake()
    {
        // Starting closed also closes both sub-windows through SelectButton, so those references
        // must be assigned before Awake.
        CloseWindow();
        DisableAllButtons();
    }

    private void DisableAllButtons()
    {
        for (int i = 0; i < Buttons.Count; i++)
        {
            Buttons[i].GetComponentInChildren<TextMeshProUGUI>(false).color = UnselectedColor;
            Buttons[i].interactable = true;
        }
    }

    private void SelectButton(Button aButton)
    {
        // Both sub-windows close on every selection, so at most one is open and a newly chosen
        // action starts without a stale panel.
        CloseSubWindow(SettingsSubWindow);
        CloseSubWindow(RulesSubWindow);
        if (m_CurrentButton != null)
        {
            m_CurrentButton.GetComponentInChildren<TextMeshProUGUI>(false).color = UnselectedColor;
            m_CurrentButton.interactable = true;
        }

        // Passing null only restores the previous button; m_CurrentButton keeps pointing at it.
        if (aButton != null)
        {
            aButton.GetComponentInChildren<TextMeshProUGUI>(false).color = SelectedColor;
            // A selected button can't be pressed again until another is selected or the selection
            // is cleared.
            aButton.interactable = false;
            m_CurrentButton = aButton;
        }
    }
    
    private void OpenWindow()
    {
        // Alpha, interactable and blocksRaycasts together show the window and let it take input.
        // Closing resets all three, so the hidden window doesn't catch clicks.
        Window.alpha = 1;
        Window.interactable = true;
        Window.blocksRaycasts = true;
        m_IsOpened = true;
    }

    private void CloseWindow()
    {
        SelectButton(null);
        Window.alpha = 0;
        Window.interactable = false;
        Window.blocksRaycasts = false;
        m_IsOpened = false;
    }

    private void OpenSubWindow(CanvasGroup aSubWindow)
    {
        aSubWindow.gameObject.SetActive(true);
        aSubWindow.alpha = 1;
    }
    
    private void CloseSubWindow(CanvasGroup aSubWindow)
    {
        aSubWindow.alpha = 0;
        aSubWindow.gameObject.SetActive(false);
    }

    private void QuitGame(bool aIsForfeit)
    {
        GameManager.Instance.Game.QuitGame(aIsForfeit, EScreen.BackgroundScreen);
    }

    public void OnHamburgerPress(bool aShowWindow)
    {
        // Asking for the state the window is already in does nothing.
        if (m_IsOpened == aShowWindow)
            return;

        if (m_IsOpened)
        {
            CloseWindow();
        }
        else
        {
            OpenWindow();
        }
    }
    
    public void OnSettings(Button aBtn)
    {
        SelectButton(aBtn);
        OpenSubWindow(SettingsSubWindow);
        AudioInterface.PlaySound("SFX_MENU_CONFIRM");
    }

    public void OnMainMenu(Button aBtn)
    {
        SelectButton(aBtn);

        AudioInterface.PlaySound("SFX_POPUP_OPEN");
        GenericPopupInfo genericPopup = new GenericPopupInfo();
        genericPopup.YesButtonCallback = () => QuitGame(false);
        genericPopup.NoButtonCallback = () => SelectButton(null);

        // The last handled action is looked up by its id and player, and a draw-and-select-cards
        // action gets its own confirmation text.
        if (GameManager.Instance.Game.GetGameActionEventPlayer().LastHandledAction != null &&
            PlayerAction.GetPlayerActionByPathID(GameManager.Instance.Game.GetGameActionEventPlayer().LastHandledAction.GameActionID,
            GameManager.Instance.Game.GetGameActionEventPlayer().LastHandledAction.PlayerLocalID) is DrawAndSelectCardsPlayerAction)
        {
            GenericPopup.Show(EGenericPopupPreset.YesNo, LocalizationInterface.GetLocalizedText("Popup/LeaveGameConfirmDuringAction"), genericPopup);
        }
        else
        {
            GenericPopup.Show(EGenericPopupPreset.YesNo, LocalizationInterface.GetLocalizedText("Popup/LeaveGameConfirm"), genericPopup);
        }
    }

    public void OnViewOtherGames(Button aBtn)
    {
        SelectButton(aBtn);
    }

    public void OnForfeit(Button aBtn)
    {
        SelectButton(aBtn);
        AudioInterface.PlaySound("SFX_POPUP_OPEN");

        GenericPopupInfo genericPopup = new GenericPopupInfo();
        // Forfeit quits with the forfeit flag set; the main-menu path passes false.
        genericPopup.YesButtonCallback = () => QuitGame(true);
        genericPopup.NoButtonCallback = () => SelectButton(null);
        GenericPopup.Show(EGenericPopupPreset.YesNo, LocalizationInterface.GetLocalizedText("Popup/ForfeitGameConfirm"), genericPopup);
    }

    public void OnQuit(Button aBtn)
    {
        SelectButton(aBtn);
        AudioInterface.PlaySound("SFX_POPUP_OPEN");
        GenericPopupInfo genericPopup = new GenericPopupInfo();
        genericPopup.YesButtonCallback = () => Application.Quit();
        genericPopup.NoButtonCallback = () => SelectButton(null);
        GenericPopup.Show(EGenericPopupPreset.YesNo, LocalizationInterface.GetLocalizedText("Popup/QuitAppConfirm"), genericPopup);
    }

    public void OnRulesClick(Button aButton)
    {
        SelectButton(aButton);
        OpenSubWindow(RulesSubWindow);
        AudioInterface.PlaySound("SFX_MENU_CONFIRM");
    }

    public void OnRulesExit()
    {
        SelectButton(null);
        CloseSubWindow(RulesSubWindow);
    }
}
