/*
 * Ends the draft phase through the base per-player tracking, but marks a player only for a draft
 * event whose selected card count equals the count the inspector-assigned state draws.
 */
using UnityEngine;

using RentaBex.WelviNor.Game.Domain.GameState.Events;


public class EndDraftPhaseCondition : EndMultiTurnPhaseCondition<DraftCardEvent>
{
    [SerializeField]
    private InitAvailableCardsState m_InitAvailableCardsState;

    protected override bool IsEndPhaseEvent(DraftCardEvent aPhaseEvent)
    {
        // Example: with CardCountToDraw 4, only a draft event holding 4 selected cards marks its
        // player.
        return m_InitAvailableCardsState.CardCountToDraw == aPhaseEvent.SelectedCards.Count;
    }

    protected override void AttachListeners()
    {
        base.AttachListeners();

        HandleEventState<DraftCardEvent>.GameStateEventHandled += OnGenericEventHandled;
    }

    protected override void DetachListeners()
    {
        base.DetachListeners();

        HandleEventState<DraftCardEvent>.GameStateEventHandled -= OnGenericEventHandled;
    }
}
