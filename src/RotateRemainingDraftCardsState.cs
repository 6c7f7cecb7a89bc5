using System;
using System.Collections.Generic;
using LorvaTor.StateMachine;

// Logic:
// for each player, rotate the available cards list, swap the current availabale cards list with the list from the next
// player, in the rotation order
public class RotateRemainingDraftCardsState : USerializableState
{
    /// <summary>
    /// Passes each player's leftover draft cards to the next player in the rotation.
    /// </summary>
    public sealed override void Begin( IServiceProvider aServiceProvider )
    {
        TM_EventProvider eventProvider = aServiceProvider.GetEventProvider();
        TM_Game currentGame = aServiceProvider.GetCurrentGame();
        List<int> rotationOrder = GetSwapOrder(currentGame);
        RotateUnSelectedCards( rotationOrder, currentGame.GameData.PlayerBoardData );
    }

    public override void Update()
    {
    }

    public sealed override void End()
    {
    }

    List<int> GetSwapOrder( TM_Game aGame )
    {
        List<int> rotationOrder = new List<int>( aGame.GameInfo.GenerationPlayerOrder );

        int generationLevel = aGame.GameData.GenerationLevel;
        // Odd generations reverse the order, so the cards go the other way: [1,2,3] becomes
        // [3,2,1].
        bool shouldInvertRotationOrder = generationLevel % 2 == 1;

        if ( shouldInvertRotationOrder )
            rotationOrder.Reverse();

        return rotationOrder;
    }

    void RotateUnSelectedCards( List<int> aRotationOrder, Dictionary<int, TM_PlayerBoardData> aPlayersBoardData )
    {
        // we take current's players cards with us to do the rotation
        int firstPlayerID = aRotationOrder[ 0 ];
        // The first player's cards are copied before the loop overwrites them, and end up with the
        // last player.
        List<int> cardsFromPreviousPlayer = new List<int>(aPlayersBoardData[ firstPlayerID ].AvailableCards);

        int playerIndex = 0;
        int otherPlayerIndex = 1;
        int playerCount = aRotationOrder.Count;

        // Each step hands the held cards to the next player and picks up theirs; with [A,B,C], A's
        // cards go to B, B's to C and C's to A.
        while( playerIndex < playerCount )
        {
            // get the current otherPlayer Data and datas
            int otherPlayerID = aRotationOrder[ otherPlayerIndex ];
            TM_PlayerBoardData otherData = aPlayersBoardData[ otherPlayerID ];

            HashSet<int> cardsFromTheOtherPlayer = new HashSet<int>( cardsFromPreviousPlayer );

            // We switch cards from the otherPlayer to the currentPlayer
            cardsFromPreviousPlayer = new List<int>( otherData.AvailableCards );
            otherData.SetAvailableCards( new List<int>( cardsFromTheOtherPlayer ) );

            playerIndex++;
            // This wraps around, so the final step gives player 0 the cards that were held.
            otherPlayerIndex = (playerIndex + 1) % playerCount;
        }
    }
}
