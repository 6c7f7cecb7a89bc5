using UnityEngine;

/// <summary>
/// Activate a game object on a specified phase, if the player can research.
/// </summary>
public class ActivateOnPhaseWithCanResearch : ActivateOnPhaseWithCondition<HasEnoughCardsToResearch>
{
}
