using System.Collections.Generic;
using LorvaTor;
using LorvaTor.ScreenModule;
using UnityEngine;

/// <summary>
/// In-game overlay holding the menus that the option buttons open (hamburger menu, player log,
/// chat): one menu is open at a time, its button shows as selected, and pressing that button
/// again closes it.
/// </summary>
public class GameOptionScreen : BaseScreen
{
    [Header("Menus")]
    public HUD_HamburgerButton HamburgerMenu;
    public HUD_PlayerLogger PlayerLoggerMenu;
    public InGameChatScreen ChatMenu;

    [Header("Overlay")]
    [SerializeField]
    private GameObject m_BlackOverlay;

    private List<GameOptionsButton> m_Buttons = new List<GameOptionsButton>();

    private GameOptionsButton.EGameOptionButtonType m_SelectedButton = GameOptionsButton.EGameOptionButtonType.None;

    /// <summary>
    /// The chat of an online game is bound to the game when the HUD opens this screen.
    /// </summary>
    public override void InitInfo(object aInitInfo = null)
    {
        base.InitInfo(aInitInfo);
        HideBlackOverlay();

        if (ChatMenu != null && MonoSingleton<GameManager>.Instance.Game.GameInfo.IsOnline)
        {
            ChatMenu.Initialize();
        }
    }

    public void RegisterButton(GameOptionsButton aButton)
    {
        if (!m_Buttons.Contains(aButton))
        {
            m_Buttons.Add(aButton);
        }
        aButton.SelectButton(aButton.ButtonType == m_SelectedButton);
    }

    /// <summary>
    /// Closes the open menu, then opens the one of the pressed button unless it was the one open.
    /// </summary>
    public void OnButtonSelected(GameOptionsButton.EGameOptionButtonType aButtonType)
    {
        GameOptionsButton.EGameOptionButtonType selected = aButtonType == m_SelectedButton ? GameOptionsButton.EGameOptionButtonType.None : aButtonType;

        ShowMenu(m_SelectedButton, false);
        ShowMenu(selected, true);
        m_SelectedButton = selected;

        foreach (GameOptionsButton button in m_Buttons)
        {
            button.SelectButton(button.ButtonType == selected);
        }
    }

    public void ShowBlackOverlay()
    {
        m_BlackOverlay.SetActive(true);
    }

    public void HideBlackOverlay()
    {
        m_BlackOverlay.SetActive(false);
    }

    private void ShowMenu(GameOptionsButton.EGameOptionButtonType aButtonType, bool aShow)
    {
        switch (aButtonType)
        {
            case GameOptionsButton.EGameOptionButtonType.HamburgerButton:
                HamburgerMenu.OnHamburgerPress(aShow);
                break;
            case GameOptionsButton.EGameOptionButtonType.LoggerButton:
                PlayerLoggerMenu.OnLoggerButtonPressed(aShow);
                break;
            case GameOptionsButton.EGameOptionButtonType.ChatButton:
                if (aShow)
                {
                    ChatMenu.ShowChat();
                }
                else
                {
                    ChatMenu.HideChat();
                }
                break;
        }
    }
}
