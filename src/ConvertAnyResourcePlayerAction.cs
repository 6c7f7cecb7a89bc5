/*
 * Lets a player turn a chosen number of units of one resource into the same number of another
 * resource. It uses two child selection actions: one decreases the source resource and one
 * increases the target. The count comes from a screen for a human player, or from the whole stock
 * when the AI evaluates the action. HandleGameActionEvent copies the chosen count into both
 * children, negated for the resource being converted.
 */
using System;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using LorvaTor;

public class ConvertAnyResourcePlayerAction : PlayerAction
{
	private EResourceType m_ResourceToConvert;
	private EResourceType m_ResourceToReceive;
	private int m_CardID;
	/// <summary>
	/// Decreases despite its type name: its quantity is always set to the negative of the
	/// conversion count.
	/// </summary>
	private IncreaseResourcePlayerSelectionPlayerAction m_DecreaseResourceAction;
	private IncreaseResourcePlayerSelectionPlayerAction m_IncreaseResourceAction;
	private const int DEFAULT_INCREASE_RESOURCE_QUANTITY = 0;

	/// <summary>
	/// Both children start with quantity 0 and are filled in once the conversion count is known.
	/// </summary>
	public ConvertAnyResourcePlayerAction(int aPlayerID, int aCardID, EResourceType aResourceToConvert, EResourceType aResourceToReceive) : base(aPlayerID)
	{
		m_CardID = aCardID;
		m_ResourceToConvert = aResourceToConvert;
		m_ResourceToReceive = aResourceToReceive;
		m_DecreaseResourceAction = new IncreaseResourcePlayerSelectionPlayerAction(PlayerID, m_ResourceToConvert, false, 0);
		AddChildAction(m_DecreaseResourceAction);
		m_IncreaseResourceAction = new IncreaseResourcePlayerSelectionPlayerAction(PlayerID, m_ResourceToReceive, false, 0);
		AddChildAction(m_IncreaseResourceAction);
	}

	protected override bool EvaluateCanPlayActionSpecific()
	{
		// At least one unit of the source resource must be held.
		return m_PlayerBoardData.ResourceBank[m_ResourceToConvert].Quantity >= 1;
	}

	public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
	{
		// A missing ResourceInfo or a zero count both count as no choice made yet, so input is
		// requested.
		return aGameActionEvent.ResourceInfo == null || aGameActionEvent.ResourceInfo.Quantity == 0;
	}

	/// <summary>
	/// The callback is stored before the screen opens and is consumed in OnActionChosen once the
	/// player has chosen a count.
	/// </summary>
	public override void AskUserForInput(Action aCallback)
	{
		SetEndOfPlayCallback(aCallback);
		ChooseResourceToConvertInitInfo initInfo = new ChooseResourceToConvertInitInfo
		{
			PlayerID = PlayerID,
			CardID = m_CardID,
			ResourceToConvert = m_ResourceToConvert,
			IsProd = false,
			Callback = new Action<int>(OnActionChosen)
		};
		MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.ShowScreen(EScreen.ChooseResourceToConvertCardScreen, "", initInfo, null);
	}

	/// <summary>
	/// Hides the screen, stores the count on the action event, then resumes play through the stored
	/// callback.
	/// </summary>
	private void OnActionChosen(int aNumConversion)
	{
		MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.HideScreen(EScreen.ChooseResourceToConvertCardScreen, false, null, null);
		GameActionEvent actionEvent = GetActionEvent();
		actionEvent.ResourceInfo = new ResourceInformation();
		actionEvent.ResourceInfo.Quantity = aNumConversion;
		ConsumeEndOfPlayCallback();
	}

	protected override float EvaluateAICostSpecific()
	{
		return 0f;
	}

	/// <summary>
	/// The AI always converts the whole stock. For example, 4 held gives -4 and +4, and the value
	/// is the sum of both children's values. The count is also written to the action event.
	/// </summary>
	public override float EvaluateAIValueSpecific()
	{
		int quantity = m_PlayerBoardData.ResourceBank[m_ResourceToConvert].Quantity;
		GetActionEvent().ResourceInfo.Quantity = quantity;
		m_DecreaseResourceAction.SetQuantity(-quantity);
		m_IncreaseResourceAction.SetQuantity(quantity);
		return m_DecreaseResourceAction.GetAIValue() + m_IncreaseResourceAction.GetAIValue();
	}

	/// <summary>
	/// ResourceInfo starts empty, so RequireInputToCompleteAction asks for input until a count is
	/// set.
	/// </summary>
	public override GameActionEvent CreateActionEventSpecific()
	{
		return new GameActionEvent(PlayerID, MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID, 24)
		{
			ResourceInfo = new ResourceInformation()
		};
	}

	/// <summary>
	/// Reads the count from the event, so a count received from elsewhere sets the same child
	/// quantities as a local choice.
	/// </summary>
	public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
	{
		m_DecreaseResourceAction.SetQuantity(-aGameActionEvent.ResourceInfo.Quantity);
		m_IncreaseResourceAction.SetQuantity(aGameActionEvent.ResourceInfo.Quantity);
		if (aCallback != null)
		{
			aCallback();
		}
	}
}
