/*
 * Lets the player draw cards for selection, then grants the source card one unit of a resource for
 * each drawn card carrying a given tag. The constructor registers the grant as an optional child
 * action. When cards are selected, or when the AI scores the action, the child's quantity is
 * recomputed from m_CardsToDraw. During event playback outside a game reload, the callback given
 * to the base handler is wrapped so that Animate runs on the event's first card before control
 * continues.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;
using System;
using System.Linq;

/// <summary>
/// Action to look a certain amount of cards in the deck then some can be moved in the discard pile.
/// Also a game action of gaining a resource for each tag there is in the cards placed in the discard pile.
/// </summary>
public class PeekAndGainOnTagPlayerAction : DrawAndSelectCardsPlayerAction
{
    ETagType m_TagType;
    AddResourceToCardPlayerAction m_AddCardResourcePlayerAction;
    public PeekAndGainOnTagPlayerAction(int aPlayerID, int aCardID, ETagType aGainOnTagType, EResourceType aResourceToGain) : base(aPlayerID, aCardID, 1, 0, true, false)
    {
        m_TagType = aGainOnTagType;
        // The quantity of 1 is only a starting value; UpdateChildAction overwrites it once the
        // drawn cards are known.
        m_AddCardResourcePlayerAction = new AddResourceToCardPlayerAction(aPlayerID, aCardID, aResourceToGain, ECardResourceTarget.ThisCard, 1, 0, false);
        m_AddCardResourcePlayerAction.IsMandatory = false;
        AddChildAction(m_AddCardResourcePlayerAction);
    }
    protected override void OnCardsSelected()
    {
        // Sets the child's quantity before the base completes the selection, so the count reflects
        // the final drawn cards.
        UpdateChildAction();
        base.OnCardsSelected();
    }

    private void UpdateChildAction()
    {
        TM_CardDataSet lDataSet = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet;
        // For example, three drawn cards of which two carry m_TagType give a quantity of 2.
        int lProductionQuantity = m_CardsToDraw.Count((int drawnCard) => { return lDataSet.GetCardById(drawnCard).Tags.Contains(m_TagType); });
        m_AddCardResourcePlayerAction.SetQuantity(lProductionQuantity);
        if (lProductionQuantity == 0)
        {
            var lActionEvent = GetActionEvent();
            var lChildActionEvent = m_AddCardResourcePlayerAction.GetActionEvent();
            // With nothing to gain, the child's sub-event is removed from this action's event by
            // matching GameActionID, so no zero-quantity grant stays in it.
            lActionEvent.SubActionEvents.RemoveAll(x => { return x.GameActionID == lChildActionEvent.GameActionID; });
        }
    }

    #region AI
    public override float EvaluateAIValueSpecific()
    {
        float lBaseValue = base.EvaluateAIValueSpecific();

        // Refreshes the child quantity for the current draw; the score returned is the base value,
        // unaffected by this call.
        UpdateChildAction();
        return lBaseValue;
    }
    #endregion AI

    #region Animations
    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        Action lEndAnimCallback;
        if (!MonoSingleton<GameManager>.Instance.Game.GameFlow.IsReloadingGame)
        {
            // Only the first card of the event is animated, so the event is read as holding at
            // least one card here.
            int lCardToDiscardID = aGameActionEvent.Cards[0];
            lEndAnimCallback = () =>
            {
                Animate(aCallback, lCardToDiscardID);
            };
        }
        else
        {
            // On reload there is no animation, and the caller's callback goes to the base
            // unchanged.
            lEndAnimCallback = aCallback;
        }

        base.HandleGameActionEvent(aGameActionEvent, lEndAnimCallback);
    }

    private void Animate(Action aCallback, int aCardID)
    {
        TM_CardData lCardData = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(aCardID);
        TM_Player lPlayer = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(PlayerID);
        //Display the discarded card on an opponent turn, in a replay, or when animations are skipped
        if (lPlayer.IsOpponent() || MonoSingleton<GameManager>.Instance.Game.GameFlow.IsReplay || MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.ShouldSkipAnimation(lPlayer.IsOpponent()))
        {
            if (lCardData != null)
            {
                string fromCommentaire = LorvaTor.Localization.LocalizationInterface.GetLocalizedText("Board/discarded");
                // The screen takes ownership of aCallback, which is why the method returns instead
                // of also invoking it below.
                ShowOpponentCardInitInfo lInitInfo = new ShowOpponentCardInitInfo(PlayerID, lCardData.CardId, false, fromCommentaire, aCallback);
                MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.ShowScreen(EScreen.ShowOpponentCardScreen, "", lInitInfo, null);
                return;
            }
        }
        // Reached for the local player with animations shown, or when no card data is found.
        aCallback?.Invoke();
    }
    #endregion Animations
}
