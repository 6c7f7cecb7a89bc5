/*
 * Upgrades a save to version 9. It looks at top-level DrawCard events whose first card ID is in
 * AFFECTED_CARD_IDS. In each one, it swaps a single segment of the dot-separated GameActionID
 * paths between two subtrees: the generate-new-child-node sub-event and the first sub-event, each
 * together with all its descendants. The segment swapped is the last one in the generate-child
 * event's path.
 */
using System;
using System.Collections.Generic;
using RentaBex.WelviNor.Game.Domain.GameState;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;

public class MigrateSaveTo_9: MigrateSaveTo_Abstract
{

    /// <summary>
    /// Only Cards[0] of each event is compared against these IDs.
    /// </summary>
    private readonly int[] AFFECTED_CARD_IDS = { 143, 161 };
    private const EActionType EVENT_ACTION_TYPE_TO_SWAP = EActionType.DrawCard;

    public override void TryMigrateSave(ref LocalGameSave saveGame)
    {
        saveGame.SaveVersion = 9;
        List<IEvent> events = saveGame.GameStateBase.Events;
        for (int i = 0; i < events.Count; ++i)
        {
            GameActionEvent savedGAE = events[i] as GameActionEvent;
            if (savedGAE != null && savedGAE.ActionType == (int)EVENT_ACTION_TYPE_TO_SWAP
                && Array.Exists(AFFECTED_CARD_IDS, x => x == savedGAE.Cards[0]))
            {
                MigrateEvent(savedGAE);
            }
        }
    }

    private void MigrateEvent(GameActionEvent eventToMigrate)
    {
        var subActionEvents = eventToMigrate.SubActionEvents;
        GameActionEvent generateChildEvent = subActionEvents.Find(x => x.ActionType == (int)EActionType.Response_GenerateNewChildNode);
        GameActionEvent mirroredPlayCardEvent = subActionEvents[0];

        var generateChildNodeEventPathIds = PlayerAction.ParsePathId(generateChildEvent.GameActionID);
        var mirroredPlayCardEventPathIds = PlayerAction.ParsePathId(mirroredPlayCardEvent.GameActionID);
        // For example, paths "1.4.2" (generate child) and "1.4.7" (first sub-event) give index 2,
        // target 2 and secondary 7. Afterwards the generate-child subtree has 7 at index 2 and the
        // first sub-event's subtree has 2.
        int actionIDIndex = generateChildNodeEventPathIds.Count - 1;
        int targetActionID = generateChildNodeEventPathIds[actionIDIndex];
        // Both values are read before either subtree is rewritten; otherwise the second rewrite
        // would copy an already changed value.
        int secondaryActionID = mirroredPlayCardEventPathIds[actionIDIndex];

        generateChildEvent.ForEachGameActionEventRecursive(x => ChangeActionIDAtIndex(x, actionIDIndex, secondaryActionID));
        mirroredPlayCardEvent.ForEachGameActionEventRecursive(x => ChangeActionIDAtIndex(x, actionIDIndex, targetActionID));
    }

    private void ChangeActionIDAtIndex(GameActionEvent gameActionEvent, int indexInPath, int newActionID)
    {
        var pathIDs = PlayerAction.ParsePathId(gameActionEvent.GameActionID);
        // Every path in the subtree must be longer than indexInPath, or the indexer throws.
        pathIDs[indexInPath] = newActionID;
        var idsStr = pathIDs.ConvertAll((x) =>  { return x.ToString(); });
        // Rebuilds the dotted form, for example the list [1, 4, 7] becomes "1.4.7".
        gameActionEvent.GameActionID = String.Join(".", idsStr.ToArray());
    }
}
