/*
 * Draft-phase input state. The default DraftCardEvent starts from the player's current available
 * cards and already-selected draft cards, and the current player is asked to pick
 * m_CardCountToSelect cards.
 */
using System.Collections.Generic;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using UnityEngine;

public class RequestDraftCardEventState : RequestInputState<DraftCardEvent>
{
    public int CardCountToSelect => m_CardCountToSelect;

    [SerializeField]
    [Tooltip("Number of cards to select for each draft turn.")]
    private int m_CardCountToSelect = 1;

    public override DraftCardEvent GetDefaultInput( int aPlayerID, int aProxyPlayerID )
    {
        TM_PlayerBoardData playerData = CurrentGameData.GetPlayerBoardData( aPlayerID );

        // The new HashSets are copies, so changing the event's sets leaves the board's own
        // collections untouched.
        DraftCardEvent draftCardEvent = new DraftCardEvent( aPlayerID, aProxyPlayerID )  {
            AvailableCards = new HashSet<int>( playerData.AvailableCards ),
            SelectedCards = new HashSet<int>( playerData.SelectedDraftCards )
        };

        return draftCardEvent;
    }

    public override void RequestInput()
    {
        // The event placed in the provider by the base BeginState names the player to prompt.
        IEvent currentEvent = _EventProvider.CurrentEvent;
        TM_Player currentPlayer = CurrentGameInfo.GetPlayerWithLocalId( currentEvent.PlayerLocalID );

        currentPlayer.SelectDraftCard( m_CardCountToSelect );
    }
}
