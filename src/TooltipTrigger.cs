/*
 * Shows a tooltip panel for a UI element or a 3D object with a collider, after a hover delay or on
 * click. A single static CurrentlyEnabledTooltip lets only one hover tooltip be pending or open at
 * a time: CanOpenTooltip refuses while another trigger holds it. EnableTooltip claims it at once
 * and shows the panel after the delay, and DisableTooltip releases it. Click-mode triggers instead
 * toggle their panel in OnClick. They track the last opened panel in static fields, so opening one
 * closes the previous one.
 */
using System;
using System.Collections;
using System.Linq;
using LorvaTor;
using UnityEngine;
using UnityEngine.EventSystems;
using LorvaTor.InputModule;
using LorvaTor.ScreenModule;
using UnityEngine.UI;
using DG.Tweening;
using LorvaTor.Audio;

public class TooltipTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [HeaderAttribute("Tooltip Objects")]
    [SerializeField, Tooltip("The tooltip panel that will be activated or deactivated when triggered.")]
    public GameObject TooltipPanel;
    [SerializeField, Tooltip("Special case because planets and volcanos tooltips are not device separated ")]
    public GameObject TooltipPanelPc;
    [SerializeField, Tooltip("The Indicator that will be activated or deactivated when triggered. Optional.")]
    public GameObject TooltipIndicator;
    [SerializeField, Tooltip("The tooltip info icon that will be activated or deactivated when clicked.")]
    public GameObject TooltipInfoIcon;
    [SerializeField, Tooltip("True : show panel on click, false : show panel on hover")]
    public bool hasToClick = false;
    [SerializeField, Tooltip("True : place tooltip on the center of screen")]
    public bool centerTooltip = false;
    [SerializeField, Tooltip("True : don't check if the black overlay is deactivated to show this tooltip")]
    public bool bypassBlackOverlay = false;
    [SerializeField, Tooltip("If this screen is showing, tooltip cannot be visible")]
    public EScreen[] ScreenExceptionArr = new EScreen[] { EScreen.ViewPlayerCardsScreen };

    [HeaderAttribute("Delays")]
    [SerializeField, Tooltip("The delay in seconds before the tooltip appears after hovering, or pressing the trigger.")]
    private float m_TooltipDelay = 0.5f;

    /// <summary>
    /// Set as soon as the delay coroutine starts, not when the panel appears, so a second trigger
    /// is already blocked during the delay.
    /// </summary>
    public static TooltipTrigger CurrentlyEnabledTooltip;
    private Coroutine m_ShowTooltipCoroutine;

    /// <summary>
    /// Copy of the renderer's material taken before the outline colours are applied. DisableTooltip
    /// restores it.
    /// </summary>
    private Material m_tileMaterialSave;

    /// <summary>
    /// Receives the panel's activeInHierarchy after each show or hide, which stays false while a
    /// parent is inactive.
    /// </summary>
    public event Action<bool> OnTooltipActive;

    private bool HasTooltipEnabled
    {
        get
        {
            return (CurrentlyEnabledTooltip == this && TooltipPanel != null && TooltipPanel.activeInHierarchy);
        }
    }

    /// <summary>
    /// A set PC panel replaces TooltipPanel for the lifetime of this instance.
    /// </summary>
    void Start()
    {
        if (TooltipPanelPc != null)
            TooltipPanel = TooltipPanelPc;
    }

    /// <summary>
    /// Releases the shared slot so a disabled trigger does not keep other tooltips blocked.
    /// </summary>
    void OnDisable()
    {
        if (CurrentlyEnabledTooltip == this)
            DisableTooltip();
    }

    void OnDestroy()
    {
    }

    private void OnTouchUpTrigger(InputData inputData)
    {
        if (!HasTooltipEnabled)
            DisableTooltip();
    }

    private void OnTouchDownTrigger(InputData inputData)
    {
        if (HasTooltipEnabled)
        {
            DisableTooltip();
            return;
        }
        if (inputData.TouchedGameObjects.Contains(this.gameObject) && CanOpenTooltip())
            EnableTooltip();
    }

    /// <summary>
    /// Hover-opening is skipped for click-mode triggers.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (hasToClick) return;
        if (CanOpenTooltip())
            EnableTooltip();
    }

    /// <summary>
    /// DisableTooltip itself returns early for click-mode triggers, so this only closes hover
    /// tooltips.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        DisableTooltip(null);
    }

    /// <summary>
    /// Skipped when the pointer is over UI, so a 3D tile does not open a tooltip under an interface
    /// element.
    /// </summary>
    private void OnMouseEnter()
    {
        if (InputManager.Instance.IsOverUI())
            return;
        if (CanOpenTooltip())
        {
            EnableTooltip();
            TileOutline();
        }
    }

    /// <summary>
    /// Accessing material gives this renderer its own material instance, so the white colours and
    /// full alpha affect only this tile.
    /// </summary>
    private void TileOutline()
    {

        if (GetComponent<MeshRenderer>() == null)
            return;
        MeshRenderer tilerenderer = GetComponent<MeshRenderer>();
        m_tileMaterialSave = new Material(tilerenderer.material);

        tilerenderer.material.SetColor("_Color1", Color.white);
        tilerenderer.material.SetColor("_Color2", Color.white);
        tilerenderer.materials[0].SetFloat("_Alpha", 1);
    }

    private void OnMouseExit()
    {
        DisableTooltip();
    }

    /// <summary>
    /// Toggles this trigger's panel and its info icon in opposite directions. It works only in
    /// click mode.
    /// </summary>
    public void OnClick()
    {
        if (hasToClick)
        {
            // A different panel from an earlier click is closed and its info icon shown again
            // before this one toggles.
            if (m_lastTooltipPanel != null && m_lastTooltipPanel != TooltipPanel)
            {
                m_lastTooltipPanel.SetActive(false);
                m_lastTooltipInfoIcon.SetActive(true);
            }
            this.TooltipPanel.SetActive(!this.TooltipPanel.activeSelf);
            TooltipInfoIcon.SetActive(!TooltipInfoIcon.activeSelf);
            m_lastTooltipPanel = TooltipPanel;
            m_lastTooltipInfoIcon = TooltipInfoIcon;
        }
    }

    /// <summary>
    /// The tooltip may open only when no other tooltip holds the slot, no tutorial is active and
    /// the HUD exists. The overlay must also be off unless bypassed. The phase must be Action,
    /// PlayerSetup or Prelude, and no exception screen may be shown.
    /// </summary>
    private bool CanOpenTooltip()
    {
        TM_Game game = GameManager.Instance.Game;
        EStateMachine current_phase = game.GameFlow.CurrentPhase;
        HUDScreen hud = game.HUD;

        if (CurrentlyEnabledTooltip == null
            && !TM_TutorialManager.Instance.IsTutorialActive()
            && hud != null)
            {
            if (bypassBlackOverlay || !hud.IsOverlayEnabled())
            {
                if (current_phase == EStateMachine.Action ||
                   current_phase == EStateMachine.PlayerSetup ||
                   current_phase == EStateMachine.Prelude)
                    return !IsExceptionScreenShown();
            }
        }

        return false;
    }

    private void EnableTooltip()
    {
        m_ShowTooltipCoroutine = StartCoroutine(ShowTooltipAfterDelay());
    }

    /// <summary>
    /// Does nothing unless this trigger holds the slot. Click mode and an active tutorial leave the
    /// slot and the panel as they are.
    /// </summary>
    public void DisableTooltip(InputData inputData = null)
    {
        if (CurrentlyEnabledTooltip == this)
        {
            if (hasToClick)
                return;

            if (TM_TutorialManager.Instance.IsTutorialActive())
                return;

            HUD_GlobalParameterBar hudParameters = GetComponentInParent<HUD_GlobalParameterBar>();
            if (hudParameters)
                hudParameters.TooltipUiIndicator(false);
            // The saved material is restored only once, then cleared, so a second call does not
            // reapply it.
            if (GetComponent<MeshRenderer>() != null && m_tileMaterialSave != null)
            {
                GetComponent<MeshRenderer>().material = m_tileMaterialSave;
                m_tileMaterialSave = null;
            }
            CurrentlyEnabledTooltip = null;

            // A running coroutine means the delay has not elapsed and the panel was never shown,
            // so stopping it is enough. Otherwise the shown panel is hidden.
            if (m_ShowTooltipCoroutine != null)
            {
                StopCoroutine(m_ShowTooltipCoroutine);
                m_ShowTooltipCoroutine = null;
            }
            else if (TooltipPanel != null && TooltipPanel.activeInHierarchy)
                UpdateTooltipAndSelection(false);
        }
    }

    /// <summary>
    /// Returns true on the first listed screen that is shown. An empty array gives false.
    /// </summary>
    private bool IsExceptionScreenShown()
    {
        foreach (EScreen screen in ScreenExceptionArr)
        {
            if (ScreenManager.Instance.IsScreenShown(screen))
                return true;
        }
        return false;
    }

    private IEnumerator ShowTooltipAfterDelay()
    {
        CurrentlyEnabledTooltip = this;
        // With the default 0.5 s delay, leaving within half a second stops this coroutine before
        // anything is shown.
        yield return new WaitForSeconds(m_TooltipDelay);
        if (GetComponentInParent<HUD_GlobalParameterBar>())
            GetComponentInParent<HUD_GlobalParameterBar>().TooltipUiIndicator(true);

        UpdateTooltipAndSelection(true);

        // Clearing the handle tells DisableTooltip that the panel is now visible and must be
        // hidden rather than stopped.
        m_ShowTooltipCoroutine = null;
    }

    /// <summary>
    /// Requires TooltipPanel to be set. The indicator is optional.
    /// </summary>
    void UpdateTooltipAndSelection(bool aIsSelected)
    {
        TooltipPanel.SetActive(aIsSelected);

        if (TooltipIndicator != null)
            TooltipIndicator.SetActive(aIsSelected);
            
        if (OnTooltipActive != null)
            OnTooltipActive(TooltipPanel.activeInHierarchy);

        if (aIsSelected)
            AudioInterface.PlaySound("SFX_MOUSEOVER_TOOLTIP");
    }

    /// <summary>
    /// Drops the saved material so the next DisableTooltip leaves the current material in place.
    /// </summary>
    public void ResetMaterialSaved()
    {
        m_tileMaterialSave = null;
    }

    /// <summary>
    /// Static fields shared by all triggers, so click-mode panels close one another across
    /// instances.
    /// </summary>
    private static GameObject m_lastTooltipPanel;
    private static GameObject m_lastTooltipInfoIcon;
}
