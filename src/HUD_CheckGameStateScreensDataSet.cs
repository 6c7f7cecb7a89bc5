/*
 * Asset that lists the screens on which the check game state toggle appears and the screens that
 * leave it interactable. Both queries are plain list membership checks.
 */
using System.Collections.Generic;
using UnityEngine;

public class HUD_CheckGameStateScreensDataSet : ScriptableObject
{
    [Tooltip("Screens that the \"Check Game State Toggle\" will be shown on.")]
    [SerializeField]
    private List<EScreen> toggleShownScreens;

    [Tooltip("Screens that the \"Check Game State Toggle\" will be interactable for. " +
        "If screens are shown that are not present in this list and is not the screen that activated the toggle, it will be non interactable.")]
    [SerializeField]
    private List<EScreen> toggleInteractableScreens;

    public bool CanShowToggleOnScreen(EScreen screen)
    {
        // Duplicate entries change nothing; a screen missing from the list returns false.
        return toggleShownScreens.Contains(screen);
    }

    public bool IsToggleInteractableForScreen(EScreen screen)
    {
        return toggleInteractableScreens.Contains(screen);
    }
}
