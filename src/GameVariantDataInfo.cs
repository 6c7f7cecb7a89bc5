/*
 * Serializable settings for one game variant: its card and corporation decks, starting production
 * level and terraforming rating.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class GameVariantDataInfo {
	public EGameVariant VariantType;
	public List<ECardDeckId> CardDecksUsed = new List<ECardDeckId>();
	public List<ECorporationDeckId> CorporationDecksUsed = new List<ECorporationDeckId>();
	/// <summary>
	/// Not serialized, so it stays null after loading until code assigns it.
	/// </summary>
	[System.NonSerialized]
	public List<int> CardsToAvoidInDeck;
	public int InitialProductionLevel = 0;
	public int StartingTerraformingRating = 0;
	[SerializeField]
	bool ShowInfoInDataSet = false;

	public GameVariantDataInfo(EGameVariant aVariantType) {
		VariantType = aVariantType;
	}
}
