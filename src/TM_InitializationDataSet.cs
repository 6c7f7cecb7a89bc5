using UnityEngine;

/// <summary>
/// Setup values read when a game starts; each field keeps its default unless it is set on the
/// asset.
/// </summary>
public class TM_InitializationDataSet : ScriptableObject
{
    /// <summary>
    /// Price of the card in Megacredit
    /// </summary>
    public int CardPurchaseCost = 3;
    /// <summary>
    /// The number of cards drawn at the start of the game
    /// </summary>
    public int AmountOfStartingCards = 10;
    /// <summary>
    /// The number of cards drawn at the start of each generation
    /// </summary>
    public int AmountOfCardsPerGeneration = 4;
    /// <summary>
    /// The default terraforming rating of the players
    /// </summary>
    public int StartingTerraformingRating = 20;
    /// <summary>
    /// The default resource production of players
    /// </summary>
    public int StartingResourceProduction = 1;
    /// <summary>
    /// The default value of selling patents
    /// </summary>
    public int SellPatentCost = 1;
}
