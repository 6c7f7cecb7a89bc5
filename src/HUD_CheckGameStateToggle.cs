/*
 * Manages a toggle that lets the player hide the current screen to look at the board and then
 * return. It listens to ScreenManager show and hide events and to tile placement begin and end
 * events. Whichever source activates the toggle first is remembered in checkGameStateToggleScreen
 * or placeTilePlayerAction, with EScreen.Count meaning no screen. While the toggle is visible, it
 * becomes non-interactable whenever another open screen is missing from the data set's
 * interactable list. Turning it on hides that screen or unhighlights the tiles; turning it off
 * brings them back and restores the HUD's earlier functionality state.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;

public class HUD_CheckGameStateToggle : MonoBehaviour
{
    [Header("Check Game State")]
    [SerializeField]
    private Toggle checkGameStateToggle;

    [SerializeField]
    private TextMeshProUGUI checkGameStateText;

    [SerializeField]
    private HUD_CheckGameStateScreensDataSet checkGameStateScreensData;

    /// <summary>
    /// EScreen.Count works as a "no screen" marker here and as the default removedScreen in
    /// UpdateCheckGameStateInteractability.
    /// </summary>
    private EScreen checkGameStateToggleScreen;

    private PlaceTilePlayerAction placeTilePlayerAction;

    /// <summary>
    /// Captured when the toggle turns on, so that turning it off puts the HUD back exactly as it
    /// was.
    /// </summary>
    private bool m_FunctionalitiesEnabledBeforeCheckGameState;

    public void Awake()
    {
        checkGameStateToggleScreen = EScreen.Count;

        AttachListeners();
        RefreshCheckGameStateText();
        // Starts hidden until a qualifying screen or a tile placement activates it.
        SetCheckGameStateToggleActive(false);
    }

    public void OnDestroy()
    {
        DetachListeners();
    }

    private void AttachListeners()
    {
        MonoSingleton<ScreenManager>.Instance.OnScreenShown += OnScreenShown;
        MonoSingleton<ScreenManager>.Instance.OnScreenHidden += OnScreenHidden;
        PlaceTilePlayerAction.OnBeginAskForTilePlacement += OnBeginAskForTilePlacement;
        PlaceTilePlayerAction.OnEndAskForTilePlacement += OnEndAskForTilePlacement;
    }

    private void DetachListeners()
    {
        // ScreenManager is unsubscribed only if it still exists; the static PlaceTilePlayerAction
        // events are always unsubscribed.
        if (MonoSingleton<ScreenManager>.IsInstantiated)
        {
            MonoSingleton<ScreenManager>.Instance.OnScreenShown -= OnScreenShown;
            MonoSingleton<ScreenManager>.Instance.OnScreenHidden -= OnScreenHidden;
        }
        PlaceTilePlayerAction.OnBeginAskForTilePlacement -= OnBeginAskForTilePlacement;
        PlaceTilePlayerAction.OnEndAskForTilePlacement -= OnEndAskForTilePlacement;
    }

    private void OnScreenShown(EScreen screen, string navAction)
    {
        if (!IsCheckGameStateToggleActive())
        {
            // Only the first qualifying screen claims the toggle; screens shown while it is
            // already active only trigger a recheck of interactability.
            if (checkGameStateScreensData.CanShowToggleOnScreen(screen))
            {
                SetCheckGameStateToggleActive(true);
                checkGameStateToggleScreen = screen;
            }
        }
        if (IsCheckGameStateToggleActive())
        {
            UpdateCheckGameStateInteractability();
        }
    }

    private void OnScreenHidden(EScreen screen)
    {
        if (!IsCheckGameStateToggleActive())
        {
            return;
        }

        // The screen being hidden is passed in so it is ignored even if it is still reported as
        // active.
        UpdateCheckGameStateInteractability(screen);

        if (IsCheckGameStateActive())
        {
            // Hiding the current screen involves the check gamestate exit. Let the check game state exit finalize the process.
            return;
        }

        // Only hiding the screen that activated the toggle removes it; hiding any other screen,
        // such as a popup, only updates interactability.
        if (checkGameStateToggleScreen != screen)
        {
            return;
        }

        SetCheckGameStateToggleActive(false);

        checkGameStateToggleScreen = EScreen.Count;
    }

    private void OnBeginAskForTilePlacement(PlaceTilePlayerAction playerAction)
    {
        if (!IsCheckGameStateToggleActive())
        {
            SetCheckGameStateToggleActive(true);
            // If a screen already activated the toggle, this action is not recorded, and pressing
            // the toggle acts on that screen instead.
            placeTilePlayerAction = playerAction;
        }
        if (IsCheckGameStateToggleActive())
        {
            UpdateCheckGameStateInteractability();
        }
    }

    private void OnEndAskForTilePlacement(PlaceTilePlayerAction playerAction)
    {
        if (!IsCheckGameStateToggleActive())
        {
            return;
        }

        // Clears only the placement reference; checkGameStateToggleScreen is left as it is.
        SetCheckGameStateToggleActive(false);

        placeTilePlayerAction = null;
    }

    private void SetCheckGameStateToggleActive(bool active)
    {
        checkGameStateToggle.gameObject.SetActive(active);
    }

    public bool IsCheckGameStateToggleActive()
    {
        return checkGameStateToggle.gameObject.active;
    }

    private void SetCheckGameStateToggleInteractable(bool interactable)
    {
        checkGameStateToggle.interactable = interactable;
    }

    public bool IsCheckGameStateActive()
    {
        return checkGameStateToggle.isOn;
    }

    // Find all screens open and see if they can be accessed with the check game state toggle
    private void UpdateCheckGameStateInteractability(EScreen removedScreen = EScreen.Count)
    {
        bool canToggleBeInteractable = true;
        // The activating screen and the screen being removed never block. Any other active screen
        // outside the interactable list disables the toggle, for example a popup opened over the
        // screen.
        foreach (BaseScreen activeScreen in MonoSingleton<ScreenManager>.Instance.GetActiveScreens())
        {
            if (activeScreen.ScreenEnumValue != checkGameStateToggleScreen && activeScreen.ScreenEnumValue != removedScreen
                && !checkGameStateScreensData.IsToggleInteractableForScreen(activeScreen.ScreenEnumValue))
            {
                canToggleBeInteractable = false;
                break;
            }
        }
        SetCheckGameStateToggleInteractable(canToggleBeInteractable);
    }

    private void RefreshCheckGameStateText()
    {
        string localized = IsCheckGameStateActive() ? 
            LocalizationInterface.GetLocalizedText("Menus/CheckGameStateExit_Title") 
            : LocalizationInterface.GetLocalizedText("Menus/CheckGameState_Title");
        checkGameStateText.text = localized;
    }

    public Transform GetToogleTransfom()
    {
        return checkGameStateToggle.transform;
    }

    /// <summary>
    /// Setting isOn through the property notifies the toggle's value-changed listeners, as a click
    /// would, but only if the toggle was off.
    /// </summary>
    public void ForceClickOnToggle()
    {
        checkGameStateToggle.isOn = true;
    }

    public void OnCheckGameStatePressed(bool value)
    {
        HUDScreen hud = GameManager.Instance.Game.HUD;
        HUDScreenManager screenManager = hud.HUDScreenManager;
        HUD_Callout callout = hud.Callout;
        if (value)
        {
            // Captured before functionalities are forced on for board viewing.
            m_FunctionalitiesEnabledBeforeCheckGameState = hud.HasFunctionalitiesEnabled;

            hud.EnableFunctionalities(true);
            // Hiding first swaps out any callout already showing, so the board view message shows
            // now and is the one that switching off hides.
            callout.Hide();
            callout.Show(LocalizationInterface.GetLocalizedText("GameMessage/CheckGameStateActive"));
            // If both a screen and a placement action are recorded, the screen branch takes
            // priority.
            if (checkGameStateToggleScreen != EScreen.Count)
            {
                // When checking the board, hide the screen the toggle is activated on
                screenManager.HideScreen(checkGameStateToggleScreen);
            }
            else if (placeTilePlayerAction != null)
            {
                // If the toggle is activated for tile placement, unhighlight the tile to make sure it does not overlap with other elements.
                // This should not be called on the place tile screen since we are already checking current game state.
                GameManager.Instance.Game.Board.UnhighlightAllTiles();
            }
        }
        else
        {
            hud.EnableFunctionalities(m_FunctionalitiesEnabledBeforeCheckGameState);
            callout.Hide();
            if (checkGameStateToggleScreen != EScreen.Count)
            {
                // ShowLastScreen brings back the screen that was hidden when the toggle turned on.
                screenManager.ShowLastScreen();
            }
            else if (placeTilePlayerAction != null)
            {
                placeTilePlayerAction.HighlightAllAvailableTilesForPlacement();
            }
        }

        // The label switches between the entry and exit titles to match isOn.
        RefreshCheckGameStateText();
    }
}
