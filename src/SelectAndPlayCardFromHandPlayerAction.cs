/*
 * Lets a player choose and play a card from hand, other than the card whose ID this action holds,
 * under a temporary discount and a temporary relaxation of global-parameter requirements. Both
 * values are written into the board's PassiveValues while playability is checked and reset
 * afterwards. Each card's cached playability is cleared so results computed under them are not
 * reused. A human chooses through the hand-cards screen and a yes/no confirmation, while the AI
 * path takes the highest-scoring playable card. Either way, the chosen card's event becomes the
 * only sub-event and the TargetChildActionID of this action's event.
 */
using System.Collections.Generic;
using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using System;


public class SelectAndPlayCardFromHandPlayerAction : PlayerAction
{
    /// <summary>
    /// Card left out of every scan of the hand.
    /// </summary>
    private int m_CardID;
    private int m_CardDiscount;
    private ECardRequirementIgnoring m_IgnoringGlobalParameterRequirements;
    /// <summary>
    /// A single delegate created in the constructor and passed to both card screens, so either one
    /// can report the selection.
    /// </summary>
    private System.Action<object[]> m_OnCardPlayed;

    public SelectAndPlayCardFromHandPlayerAction(int aPlayerID, int aCardID, int aCardDiscount, ECardRequirementIgnoring aIgnoringGlobalParameterRequirements) : base(aPlayerID)
    {
        m_CardID = aCardID;
        m_CardDiscount = aCardDiscount;
        m_IgnoringGlobalParameterRequirements = aIgnoringGlobalParameterRequirements;
        m_OnCardPlayed = OnCardPlayed;
    }

    /// <summary>
    /// Stops at the first hand card that can be played. Each card's cache is cleared right after
    /// its check so the result under these temporary values is not kept. Both exit paths reset the
    /// temporary values.
    /// </summary>
    protected override bool EvaluateCanPlayActionSpecific()
    {
        m_PlayerBoardData.PassiveValues.TemporaryCardDiscount = m_CardDiscount;
        m_PlayerBoardData.PassiveValues.TemporaryIgnoringGlobalParameterRequirements = m_IgnoringGlobalParameterRequirements;

        foreach (int cardID in m_PlayerBoardData.HandCards)
        {
            if (cardID != m_CardID)
            {
                CardPlayerAction cardAction = m_PlayerBoardData.PlayerActionBank.GetCardPlayerAction(cardID);
                bool canPlay = cardAction.CanPlayAction(false);
                cardAction.ResetCachedPlayabilityValues(true);
                if (canPlay)
                {
                    m_PlayerBoardData.PassiveValues.ResetTemporaryCardDiscount();
                    m_PlayerBoardData.PassiveValues.ResetTemporaryIgnoringGlobalParameterRequirements();
                    return true;
                }
            }
        }

        m_PlayerBoardData.PassiveValues.ResetTemporaryCardDiscount();
        m_PlayerBoardData.PassiveValues.ResetTemporaryIgnoringGlobalParameterRequirements();

        return false;
    }

    protected override float EvaluateAICostSpecific()
    {
        return 0;
    }

    public override float EvaluateAIValueSpecific()
    {
        float value = 0;

        // For example, ConditionalDiscountAllCards of 1.5 with a discount of 3 adds 4.5. A zero or
        // negative discount adds nothing.
        if (m_CardDiscount > 0)
        {
            value += m_PlayerDynamicValues.ConditionalDiscountAllCards * m_CardDiscount;
        }
        // Any one of these three flags adds the same flat amount, ten times
        // ConditionalDiscountRequirements. Other flags add nothing here.
        if (m_IgnoringGlobalParameterRequirements.HasFlag(ECardRequirementIgnoring.TemperatureLevel) ||
           m_IgnoringGlobalParameterRequirements.HasFlag(ECardRequirementIgnoring.OxygenLevel) ||
           m_IgnoringGlobalParameterRequirements.HasFlag(ECardRequirementIgnoring.OceanLevel))
        {
            value += m_PlayerDynamicValues.ConditionalDiscountRequirements * 10;
        }

        m_PlayerBoardData.PassiveValues.TemporaryCardDiscount = m_CardDiscount;
        m_PlayerBoardData.PassiveValues.TemporaryIgnoringGlobalParameterRequirements = m_IgnoringGlobalParameterRequirements;

        CardPlayerAction bestPlayableCard = null;
        float maxAIPoints = float.MinValue;
        foreach (int cardID in m_PlayerBoardData.HandCards)
        {
            
            if (cardID != m_CardID)
            {
                CardPlayerAction cardAction = m_PlayerBoardData.PlayerActionBank.GetCardPlayerAction(cardID);
                // Cleared before the check so CanPlayAction is computed under the temporary values
                // just set.
                cardAction.ResetCachedPlayabilityValues(true);
                if (cardAction.CanPlayAction(false))
                {
                    // The strict comparison keeps the first card when scores tie.
                    if (maxAIPoints < cardAction.GetAIPoints())
                    {
                        bestPlayableCard = cardAction;
                        maxAIPoints = cardAction.GetAIPoints();
                    }
                }
            }
        }

        // Besides adding to the score, this records the pick in this action's event, so
        // RequireInputToCompleteAction then finds a target and asks for no input.
        if (bestPlayableCard != null)
        {
            value += bestPlayableCard.GetAIValue();

            GameActionEvent customEvent = GetActionEvent();
            customEvent.SubActionEvents.Clear();
            customEvent.SubActionEvents.Add(bestPlayableCard.GetActionEvent());
            customEvent.TargetChildActionID = bestPlayableCard.ActionID;
        }

        // Clears every hand card's cache, including the excluded card, before the temporary values
        // are reset.
        foreach(int cardID in m_PlayerBoardData.HandCards)
        {
            m_PlayerBoardData.PlayerActionBank.GetCardPlayerAction(cardID).ResetCachedPlayabilityValues(true);
        }

        m_PlayerBoardData.PassiveValues.ResetTemporaryCardDiscount();
        m_PlayerBoardData.PassiveValues.ResetTemporaryIgnoringGlobalParameterRequirements();

        return value;
    }

    /// <summary>
    /// Input is needed only while TargetChildActionID is -1. The AI path and the Yes confirmation
    /// both set it to a card action's ID.
    /// </summary>
    public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
    {
        return aGameActionEvent.TargetChildActionID == -1;
    }

    public override void AskUserForInput(Action aCallback)
    {
        SetEndOfPlayCallback(aCallback);

        // EvaluateCanPlayActionSpecific resets the temporary values when it returns. They are set
        // again below and left in place while the screen is open.
        if (EvaluateCanPlayActionSpecific())
        {
            GetActionEvent().SubActionEvents.Clear();

            m_PlayerBoardData.PassiveValues.TemporaryCardDiscount = m_CardDiscount;
            m_PlayerBoardData.PassiveValues.TemporaryIgnoringGlobalParameterRequirements = m_IgnoringGlobalParameterRequirements;

            foreach (int cardID in m_PlayerBoardData.HandCards)
            {
                if (cardID != m_CardID)
                {
                    CardPlayerAction cardAction = m_PlayerBoardData.PlayerActionBank.GetCardPlayerAction(cardID);
                    cardAction.ResetCachedPlayabilityValues(true);
                }
            }
            MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.ViewPlayerCardsScreen, string.Empty, m_PlayerBoardData.PlayerLocalID,
                            EViewCardsScreenState.ViewHandCardsDuringAction, m_PlayerBoardData.HandCards, m_OnCardPlayed);
        }
        else
        {
            GameFlow gameFlow = MonoSingleton<GameManager>.Instance.Game.GameFlow;
            // During a replay or reload no popup is shown and the action ends at once.
            if (gameFlow.IsReplay || gameFlow.IsReloadingGame)
            {
                ConsumeEndOfPlayCallback();
            }
            else
            {
                GenericPopupInfo info = new GenericPopupInfo();
                // Every button ends the action the same way, since the popup only reports that no
                // card can be played.
                info.OkButtonCallback = info.NoButtonCallback = info.YesButtonCallback = delegate ()
                {
                    ConsumeEndOfPlayCallback();
                };
                GenericPopup.Show(EGenericPopupPreset.YesOnly, LocalizationInterface.GetLocalizedText("Popup/RequirementsNotMet_noCardToPlay"), info);
            }
        }
    }

    /// <summary>
    /// Expects five ints in order: the card ID, then the steel, titanium, heat and microbes to
    /// spend. Fewer items throw on indexing, and non-int items throw on unboxing.
    /// </summary>
    public void OnCardPlayed(object[] aSelectionParams)
    {
        int cardId = (int)aSelectionParams[0];
        int numSteelResources = (int)aSelectionParams[1];
        int numTitaniumResources = (int)aSelectionParams[2];
        int numHeatResources = (int)aSelectionParams[3];
        int numMicrobesResources = (int)aSelectionParams[4];

        CardPlayerAction playerAction = m_PlayerBoardData.PlayerActionBank.GetCardPlayerAction(cardId);

        GenericPopupInfo info = new GenericPopupInfo()
        {
            YesButtonCallback = delegate ()
            {
                MonoSingleton<GameManager>.Instance.Game.HUD.EnableFunctionalities(false, false);

                // The amounts to spend go into the chosen card's own event, which is then nested
                // as the only sub-event of this one.
                List<ResourceInformation> list = playerAction.GetActionEvent().ResourcesToSpend;

                ResourceHelper.AddOrUpdate(list, EResourceType.Steel, false, numSteelResources);
                ResourceHelper.AddOrUpdate(list, EResourceType.Titanium, false, numTitaniumResources);
                ResourceHelper.AddOrUpdate(list, EResourceType.Heat, false, numHeatResources);
                ResourceHelper.AddOrUpdate(list, EResourceType.Microbe, false, numMicrobesResources);

                GameActionEvent customEvent = GetActionEvent();
                customEvent.TargetChildActionID = playerAction.ActionID;

                customEvent.SubActionEvents.Clear();
                customEvent.SubActionEvents.Add(playerAction.GetActionEvent());
                ConsumeEndOfPlayCallback();
            },
            NoButtonCallback = delegate ()
            {
                // Reopens the expanded card view with the same callback, so the player can choose
                // again and return to this confirmation.
                ExpandPlayerCardsScreen expandPlayerCardScreen = MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.ShowScreen(EScreen.ExpandPlayerCardsScreen, string.Empty, null, null) as ExpandPlayerCardsScreen;
                expandPlayerCardScreen.Initialize(m_PlayerBoardData.PlayerLocalID, cardId, m_PlayerBoardData.HandCards, ECardState.SelectAndPlayCardFromHandAction,null, m_OnCardPlayed);
            }
        };
        string text = string.Format(LocalizationInterface.GetLocalizedText("GameMessage/CardPlayConfirm"), m_PlayerBoardData.PlayerActionBank.GetCardPlayerAction(cardId).CardData.GetLocalizedName(false));
        TM_GenericPopup.ShowOptionnal(EGenericPopupPreset.YesNo, LocalizationInterface.GetLocalizedText("Menus/Confirm"), text, info);
    }

    /// <summary>
    /// Quantity and TemporaryDiscountType carry the discount and the flags so HandleGameActionEvent
    /// can restore them. ResourcesToSpend is sized for the four resource types that OnCardPlayed
    /// records.
    /// </summary>
    public override GameActionEvent CreateActionEventSpecific()
    {
        return new GameActionEvent(PlayerID, MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID, 32)
        {
            ResourcesToSpend = new List<ResourceInformation>(4),
            Quantity = m_CardDiscount,
            TemporaryDiscountType = (int) m_IgnoringGlobalParameterRequirements
        };
    }

    /// <summary>
    /// Re-applies the temporary values taken from the event rather than this instance's fields,
    /// then runs the callback. It does not reset them afterwards.
    /// </summary>
    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, System.Action aCallback)
    {
        m_PlayerBoardData.PassiveValues.TemporaryCardDiscount = aGameActionEvent.Quantity;
        m_PlayerBoardData.PassiveValues.TemporaryIgnoringGlobalParameterRequirements = (ECardRequirementIgnoring) aGameActionEvent.TemporaryDiscountType;

        if (aCallback != null)
        {
            aCallback();
        }
    }
}
