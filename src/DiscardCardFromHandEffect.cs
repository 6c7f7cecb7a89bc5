using System.Collections.Generic;

/// <summary>
/// Allows players to discard a number of cards from the hand.
/// </summary>
[System.Serializable]
public class DiscardCardFromHandEffect : TM_CardEffect
{
    public int NumCardsToDiscard;

    public List<TM_CardEffect> GainedEffects = new List<TM_CardEffect>();

    /// <summary>
    /// Passes the effects to grant after discarding, along with the number of cards to discard.
    /// </summary>
    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        return new DiscardCardFromHandPlayerAction(aArgs.PlayerID, aArgs.CardID, NumCardsToDiscard, GainedEffects);
    }

    public override string GetPlayerActionName()
    {
        return typeof(DiscardCardFromHandPlayerAction).Name;
    }
}
