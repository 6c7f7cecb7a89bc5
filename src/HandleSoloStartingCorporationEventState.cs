/*
 * Extends starting-corporation handling for solo games. After the base handler runs, a player
 * whose board now holds TharsusRepublic gets 2 more MegaCredit production.
 */
using UnityEngine;

using RentaBex.WelviNor.Game.Domain.GameState.Events;

using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using LorvaTor.StateMachine;

using TorsaNix.Utils;

using TMBlueCardAction = System.Collections.Generic.List<TM_CardAction>;
using TMCardEffectsList = System.Collections.Generic.List<TM_CardEffect>;

public class HandleSoloStartingCorporationEventState : HandleStartingCorporationEventState
{
    public override void HandleEvent(StartingCorporationEvent aEventToHandle)
    {
        base.HandleEvent(aEventToHandle);

        TM_PlayerBoardData playerData = _GameData.GetPlayerBoardData(aEventToHandle.PlayerLocalID);
        // This is checked after the base call, which sets the corporation type on the board, so it
        // reads the corporation just applied.
        if (playerData.Corporation == ECorporationType.TharsusRepublic)
        {
            //Tharsus Republic gets +2 MegaCredit production
            playerData.ResourceBank[EResourceType.MegaCredit].IncrementProductionQuantityValue(2);
        }
    }
}
