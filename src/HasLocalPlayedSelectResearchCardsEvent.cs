/*
 * Uses the base local-player check unchanged for select research cards events.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;


public class HasLocalPlayedSelectResearchCardsEvent : HasLocalPlayerPlayed<SelectResearchCardsEvent>
{
}
