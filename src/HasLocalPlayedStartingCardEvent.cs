/*
 * Satisfied once the local player has a starting card event in this generation's history.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;


public class HasLocalPlayedStartingCardEvent : HasLocalPlayerPlayed<StartingCardEvent>
{}
