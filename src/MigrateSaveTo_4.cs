/*
 * Upgrades a save to version 4. It sets the version and derives the state machine from the game
 * variant and the number of human players. It removes PlayerChange events from solo saves. It then
 * checks the tile ID of every tile placement in each game action event, including sub-action and
 * passive-effect events, against a fresh board built from the save's board type. If any placement
 * cannot be repaired, the save passed by ref is set to null.
 */
using System.Collections.Generic;
using LorvaTor;
using RentaBex.WelviNor.Game.Domain.GameState;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;

public class MigrateSaveTo_4 : MigrateSaveTo_Abstract
{
    public override void TryMigrateSave(ref LocalGameSave aSaveGame)
    {
        aSaveGame.SaveVersion   = 4;
        aSaveGame.StateMachineID = GetStateMachineIDFromSave(aSaveGame);
        List<IEvent> events     = aSaveGame.GameStateBase.Events;
        if (aSaveGame.StateMachineID == EStateMachine.Solo)
        {
            //For the new Solo mode, we need to manually remove all PlayerChange events
            events.RemoveAll(iEvent => iEvent is PlayerChange);
        }
        // Only top-level game action events are collected here; nested events are reached through
        // the recursive repair overload.
        List<GameActionEvent> gameActionEvents      = GetGameActionEvents(events);
        // The board definition is picked by using the save's board type enum as an index into
        // BoardDataSets.
        TM_GameBoardData gameBoardData              = new TM_GameBoardData(GameManager.Instance.DataSet.BoardDataSets[(int)aSaveGame.BoardType]);

        if (!RepairTilePlacementTileID(gameActionEvents, gameBoardData))
        {
            // Nulling the ref signals that the save could not be migrated; changes already made to
            // the save object stay in place.
            aSaveGame = null;
        }
    }

    private static EStateMachine GetStateMachineIDFromSave(LocalGameSave aSaveGame)
    {
        if (aSaveGame.GameVariant == EGameVariant.SoloMode)
            return EStateMachine.Solo;

        // The solo variant is checked first. Otherwise, for example, 2 humans and 1 AI give
        // PassAndPlayStandard, while a single human gives OfflineStandard.
        return GetNumberOfHumanPlayers(aSaveGame.Players) > 1 ? EStateMachine.PassAndPlayStandard : EStateMachine.OfflineStandard;
    }

    private static int GetNumberOfHumanPlayers(List<LocalGameSavePlayerInfo> aPlayers)
    {
        int humanPlayers = 0;

        foreach (LocalGameSavePlayerInfo playerInfo in aPlayers)
        { 
            if (playerInfo.AgentType == EAgentType.Human)
            {
                ++humanPlayers;
            }
        }

        return humanPlayers;
    }

    private static List<GameActionEvent> GetGameActionEvents(List<IEvent> aEvents)
    {
        List<GameActionEvent> list = new List<GameActionEvent>();

        foreach (IEvent gameEvent in aEvents)
        {
            GameActionEvent gameActionEvent = gameEvent as GameActionEvent;

            if (gameActionEvent != null)
                list.Add(gameActionEvent);
        }

        return list;
    }

    /// <summary>
    /// For each event, this checks the sub-actions, then the passive effects, then the event
    /// itself. It stops at the first failure, so later events are left untouched.
    /// </summary>
    private static bool RepairTilePlacementTileID(List<GameActionEvent> aEvents, TM_GameBoardData aGameBoardData)
    {
        foreach (GameActionEvent gameActionEvent in aEvents)
        {
            if (!RepairTilePlacementTileID(gameActionEvent.SubActionEvents, aGameBoardData))
                return false;

            if (!RepairTilePlacementTileID(gameActionEvent.PassiveEffectsTriggered, aGameBoardData))
                return false;

            if (!RepairTilePlacementTileID(gameActionEvent, aGameBoardData))
                return false;
        }

        return true;
    }

    private static bool RepairTilePlacementTileID(GameActionEvent aEvent, TM_GameBoardData aGameBoardData)
    {
        TilePlacementInfo tilePlacementInfo = aEvent.TilePlacement;

        if (tilePlacementInfo == null)
            return true;

        // A tile ID that still exists on the board is left as it is.
        if (aGameBoardData.GetGridElementByID(tilePlacementInfo.TileID) != null)
            return true;

        // An ID missing from the board is replaced only for these two named locations, using the
        // tile ID from the freshly built board.
        switch ((EGridTileLocationName)tilePlacementInfo.TileLocationName)
        {
            case EGridTileLocationName.GanymedeColony:  tilePlacementInfo.TileID = aGameBoardData.GanymedeColony.Infos.TileID;     return true;
            case EGridTileLocationName.PhobosSpaceHaven:tilePlacementInfo.TileID = aGameBoardData.PhobosSpaceHaven.Infos.TileID;   return true;
        }

        //Blocked for awards, since awards don't use tilePlacement
        return aEvent.ActionType == (int)EActionType.Award;
    }
}
