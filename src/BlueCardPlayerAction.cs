/*
 * Wraps the repeatable actions of a card, or those a corporation provides, as one player action
 * that can be used once per generation. Construction turns each card action flagged
 * IsBluePlayerAction into a child action, and the AI value is the sum of the children's values
 * while the action is playable. Handling records the current generation and raises
 * OnBlueCardActionPlayed. It then either shows the card through the opponent-card screen or calls
 * the callback at once. CardData is null on the corporation path, which switches the name and log
 * texts to the corporation's localized name.
 */
using System.Collections.Generic;
using System;
using LorvaTor.Localization;
using LorvaTor;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using UnityEngine;

/// <summary>
/// Blue card are corporation action and blue cards actions and their value is dependant of the game status.
/// </summary>
public class BlueCardPlayerAction : PlayerAction
{
    /// <summary>
    /// Static; it receives the player local ID and the card ID, which is 0 for corporation actions.
    /// </summary>
    public static Action<int, int> OnBlueCardActionPlayed;

    public int CardID { get; private set; }
    public TM_CardData CardData { get; private set; }
    public List<TM_CardAction> CardActions { get; private set; }

    /// <summary>
    /// Generation of the last use; -1 lets the first use happen in any generation from 0 up.
    /// </summary>
    private int m_LastGenerationPlayed = -1;

    /// <summary>
    /// Use for blue card 
    /// </summary>
    public BlueCardPlayerAction(int aPlayerID, int aCardID) : base(aPlayerID)
    {
        CardID = aCardID;
        CardData = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(CardID);
        CardActions = CardData.Actions;
        CreateSubActions(CardData.Actions);
    }

    /// <summary>
    /// Use for corporation action
    /// </summary>
    /// <param name="aCardActions"></param>
    public BlueCardPlayerAction(int aPlayerID, List<TM_CardAction> aCardActions) : base(aPlayerID)
    {
        // A CardID of 0 keeps the event free of a card, so Animate shows no card for corporation
        // actions.
        CardID = 0;
        CardData = null;
        CardActions = aCardActions;
        CreateSubActions(aCardActions);
    }

    private void CreateSubActions(List<TM_CardAction> aCardActions)
    {
        // Every child shares this owner and card ID; card actions without the blue flag get no
        // child.
        PlayerActionCreationArgs args = new PlayerActionCreationArgs() { PlayerID = PlayerID , CardID = CardID};

        foreach (var cardAction in aCardActions)
        {
            if (cardAction.IsBluePlayerAction)
            {
                PlayerAction subAction = cardAction.CreatePlayerAction(args);
				AddChildAction(subAction);
			}
        }
    }

    protected override bool EvaluateCanPlayActionSpecific()
    {
        // After a use in generation 4, the action stays blocked until GenerationLevel reaches 5.
        return MonoSingleton<GameManager>.Instance.Game.GameData.GenerationLevel > m_LastGenerationPlayed;
    }

    protected override float EvaluateAICostSpecific()
    {
        return 0;
    }
	
	protected override bool IsAIValueRecursive()
	{
		// EvaluateAIValueSpecific adds up the child values itself.
		return false;
	}
	
    public override float EvaluateAIValueSpecific()
    {
        float value = 0;

        // Passes false to CanPlayAction; an action already used this generation is worth 0 to the
        // AI.
        if (CanPlayAction(false))
        {
            foreach (var childAction in ChildActions)
            {
                value += childAction.GetAIValue();
            }
        }
        return value;
    }

    public override GameActionEvent CreateActionEventSpecific()
    {
		var actionEvent = new GameActionEvent(PlayerID, MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID, (int)EActionType.BlueCard);
		if (CardID > 0)
			actionEvent.Cards.Add(CardID);
        return actionEvent;
    }

    public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
    {
        return false;
    }

    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        AsmoLogInfoAction(TorsaNix.Utils.AsmoLogger.Severity.Info, "Played blue card action of card " + CardID);

        // Stored before the callback runs, so a CanPlayAction check made during the animation
        // already sees the action as used.
        m_LastGenerationPlayed = MonoSingleton<GameManager>.Instance.Game.GameData.GenerationLevel;
        TriggerOnBlueCardActionPlayed(aGameActionEvent.PlayerLocalID, CardID);

        TM_Player player = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(aGameActionEvent.PlayerLocalID);

        // Reloading, or a skip-animation setting for this player, bypasses Animate and resumes at
        // once.
        if (!MonoSingleton<GameManager>.Instance.Game.GameFlow.IsReloadingGame && !MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.ShouldSkipAnimation(player.IsOpponent()))
            Animate(aGameActionEvent, aCallback);
        else if (aCallback != null)
            aCallback();
    }

    private static void TriggerOnBlueCardActionPlayed(int aPlayerLocalID, int aCardId)
    {
        if(OnBlueCardActionPlayed != null)
            OnBlueCardActionPlayed(aPlayerLocalID, aCardId);
    }
    
    private void Animate(GameActionEvent aGameActionEvent, Action aCallback)
    {
        // Trigger animation if opponent
        TM_CardData cardDataToShow = null;
        // Only the first card on the event is shown; events without cards skip the screen.
        if (aGameActionEvent.Cards.Count > 0)
        {
            int cardId = aGameActionEvent.Cards[0];
            cardDataToShow = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(cardId);
        }
        TM_Game game = MonoSingleton<GameManager>.Instance.Game;
        TM_Player player = game.GameInfo.GetPlayerWithLocalId(aGameActionEvent.PlayerLocalID);
        GameFlow gameflow = game.GameFlow;
        
        if (cardDataToShow != null && !gameflow.IsReloadingGame)
        {
            // Shown for opponents and replays; the screen receives the callback, and the method
            // returns so the callback is not also called below.
            if (player.IsOpponent() || gameflow.IsReplay || MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.ShouldSkipAnimation(player.IsOpponent()))
            {
                ShowOpponentCardInitInfo initData = new ShowOpponentCardInitInfo(PlayerID, cardDataToShow.CardId, true, "", aCallback);

                game.HUD.HUDScreenManager.ShowScreen(EScreen.ShowOpponentCardScreen, "", initData);
                return;
            }
        }

        if (aCallback != null)
            aCallback();
    }

    public override string GetActionNameInfo()
    {
        // A null CardData marks the corporation path set up by the second constructor.
        if (CardData == null)
        {
            TM_CorporationDataInfo corpoData = MonoSingleton<GameManager>.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(m_PlayerBoardData.Corporation);
            return LocalizationInterface.GetLocalizedText("Log/CorporationAction") + " " + LocalizationInterface.GetLocalizedText(corpoData.CorporationNameLocalizationId);
        }
        return LocalizationInterface.GetLocalizedText("Log/BlueCard") + ": " + CardData.GetLocalizedName(true);
    }
    
    public override string GetPlayerLogString(GameActionEvent aActionEvent)
    {
        if (CardData == null)
        {
			return LocalizationInterface.GetLocalizedText(MonoSingleton<GameManager>.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(m_PlayerBoardData.Corporation).CorporationNameLocalizationId) + " (" + LocalizationInterface.GetLocalizedText("Log/CorporationAction") + ")";
        }
        return CardData.GetLocalizedName(false) + " (" + LocalizationInterface.GetLocalizedText("Log/BlueAction") + ")";
    }

    public override void AsmoLogInfoAction(TorsaNix.Utils.AsmoLogger.Severity severity, string message)
    {
        // Prefixes every log message from this action, including the one in HandleGameActionEvent.
        base.AsmoLogInfoAction(severity, " :: Blue card action :" + message);
    }
}
