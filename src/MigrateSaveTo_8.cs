/*
 * Visits every game action event through ForEachGameActionEventRecursive. For each paid
 * DrawAndSelectCards event that has more than one spend entry, it replaces the entries with a
 * single one built from the data set's card purchase cost.
 */
using System.Collections.Generic;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using RentaBex.WelviNor.Game.Domain.GameState;
using LorvaTor;

public class MigrateSaveTo_8 : MigrateSaveTo_Abstract
{
    public override void TryMigrateSave(ref LocalGameSave aSaveGame)
    {
        aSaveGame.SaveVersion = 7;

        List<IEvent> events = aSaveGame.GameStateBase.Events;
        events.ForEachGameActionEventRecursive(MigrateDrawAndSelectCardsEvent);
    }

    private static void MigrateDrawAndSelectCardsEvent(GameActionEvent aGameActionEvent)
    {
        if (aGameActionEvent.ActionType != (int)EActionType.DrawAndSelectCards)
            return;

        // Free events, and events with zero or one spend entry, are left unchanged.
        if (aGameActionEvent.IsCardFree || aGameActionEvent.ResourcesToSpend.Count <= 1)
            return;

        ResourceInformation resourceInformation = new ResourceInformation(0, false, GameManager.Instance.DataSet.InitializationDataSet.CardPurchaseCost);
        // The list is replaced with one holding a single entry, so any earlier spend entries are
        // dropped.
        aGameActionEvent.ResourcesToSpend = new List<ResourceInformation>(1) { resourceInformation };
    }
}
