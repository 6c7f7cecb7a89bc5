/*
 * Shows a popup for one of three action kinds: standard projects, milestones or awards. InitInfo
 * makes the buttons interactable again and shows only the panel that matches the given type.
 * Several actions lead to OnCloseButtonClick: clicking the black overlay, pressing the back
 * button, entering replay, or another player making a move. That method disables the buttons and
 * fires the "Close" trigger on the animator for the active type. HideScreen removes the popup
 * through the HUD screen manager and clears the selected state of the top action buttons.
 */
using UnityEngine;
using LorvaTor;
using LorvaTor.ScreenModule;

public class ActionPopup : BaseScreen
{
    #region Panel Variables
    [Header("Action Panels")]
    public TogglePanel StandardProjects = null;
    public TogglePanel Milestones       = null;
    public TogglePanel Awards           = null;

    [Header("Animator")]
    [SerializeField] Animator m_AnimatorStandardProject = null;
    [SerializeField] Animator m_AnimatorMilestones      = null;
    [SerializeField] Animator m_AnimatorAwards          = null;
    [SerializeField] CanvasGroup m_CanvasGroupButtons   = null;

    /// <summary>
    /// Set by ActivatePopup; OnCloseButtonClick uses it to choose which animator to trigger.
    /// </summary>
    EActionType m_Type;
    #endregion

    #region MonoB Callbacks
    protected override void Awake()
	{
		base.Awake();
        // Subscribing here and unsubscribing in OnDestroy keeps the subscriptions tied to this
        // object's lifetime.
        AttachListeners();
    }

    private void OnDestroy()
    {
        // Without unsubscribing, the events would keep calling into this destroyed popup.
        DetachListeners();

        base.OnDestroy();
    }
    #endregion

    #region Subscribing and Event Callbacks

    private void AttachListeners()
    {
        HUDScreen.BlackOverlayClicked                += OnCloseButtonClick;

        GameFlow.GameReplayStatusChanged    += OnGameReplayStatusChanged;
        ActionPhase.OtherPlayerHasPlayed    += OnOnlinePlayerHasPlayed;
    }

    private void DetachListeners()
    {
        HUDScreen.BlackOverlayClicked               -= OnCloseButtonClick;

        GameFlow.GameReplayStatusChanged    -= OnGameReplayStatusChanged;
        ActionPhase.OtherPlayerHasPlayed    -= OnOnlinePlayerHasPlayed;
    }

    private void OnGameReplayStatusChanged(object aSender, GameReplayStatusChangedArgs aArgs)
    {
        // Closes only when the game enters replay, not when it leaves it.
        if (aArgs.IsReplay)
            OnCloseButtonClick();
    }

    private void OnOnlinePlayerHasPlayed(object aSender, OtherPlayerHasPlayedArgs aArgs)
    {
        OnCloseButtonClick();
    }
    #endregion

    public override void InitInfo(object aInitInfo = null)
    {
        // Needed because OnCloseButtonClick left the buttons non-interactable the last time the
        // popup closed.
        m_CanvasGroupButtons.interactable = true;
        ActivatePopup((EActionType)aInitInfo);
    }

    public void ActivatePopup(EActionType aAction)
    {
        m_Type = aAction;

        // Exactly one panel is shown for the three handled types; any other type hides all three.
        StandardProjects    .ShowPanel(m_Type == EActionType.StandardProject);
        Milestones          .ShowPanel(m_Type == EActionType.Milestone);
        Awards              .ShowPanel(m_Type == EActionType.Award);
    }

    public EActionType GetActionType()
    {
        return m_Type;
    }

    #region Button Callbacks

    public void OnCloseButtonClick()
    {
        // Turning interaction off stops the buttons from being used while the close animation
        // plays.
        m_CanvasGroupButtons.interactable = false;
        // Any other action type fires no trigger, but the buttons stay non-interactable.
        switch (m_Type)
        {
            case EActionType.StandardProject:
                m_AnimatorStandardProject.SetTrigger("Close");
                break;
            case EActionType.Milestone:
                m_AnimatorMilestones.SetTrigger("Close");
                break;
            case EActionType.Award:
                m_AnimatorAwards.SetTrigger("Close");
                break;
        }
    }

	public override bool OnBackButtonClick()
	{
		OnCloseButtonClick();
		// Returning true reports that the back press was handled.
		return true;
	}
	
	public override void HideScreen()
	{
		// Hides through the HUD's own screen manager rather than calling the base implementation.
		MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.HideScreen(this, false);
		MonoSingleton<GameManager>.Instance.Game.HUD.TopActionButtons.DisableSelectedStateAllButtons();
	}
    #endregion
}
