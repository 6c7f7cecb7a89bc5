using System.Collections.Generic;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;

public static class GameActionEventExtension
{
    /// <summary>
    /// /!\ The aGameAction must be the last event of the action list in the Base Event variable of the GameState. Else some instructions will be ignored.
    /// </summary>
    public static void ResetHasPlayedAction(this GameActionEvent aActionEvent)
    {
        // The handled flag is cleared on this event and then on every sub-event and triggered
        // passive effect, depth first.
        aActionEvent.ActionHasBeenHandled = false;

        // As passiveEffectsTriggered are directly targeting the sub-events with effects, we don't need to loop through them.
        List<GameActionEvent> AllSubActionEvents = new List<GameActionEvent>(aActionEvent.SubActionEvents);
        AllSubActionEvents.AddRange(aActionEvent.PassiveEffectsTriggered);

        foreach (GameActionEvent actionToReset in AllSubActionEvents)
        {
            ResetHasPlayedAction(actionToReset);
        }
    }

    /// <summary>
    /// Returns 0 when no entry matches the resource type and production flag.
    /// </summary>
    public static int GetResourceToSpend(this GameActionEvent aGameActionEvent, EResourceType aResourceType, bool aIsProduction = false)
    {
        ResourceInformation resource = aGameActionEvent.ResourcesToSpend.GetResource(aResourceType, aIsProduction);
        if (resource != null)
        {
            return resource.Quantity;
        }
        return 0;
    }
}
