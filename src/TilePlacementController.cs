/*
 * Counts game quantities for card effects and works out where tiles may be placed.
 * PlayerActionQuantityCalculator turns a card target into a list of player ids and sums tiles,
 * card resources or tags for those players from the shared game data. TilePlacementController
 * picks a board query for each placement rule and narrows the result to slots the stored action
 * can pay for. It then highlights those slots on the hexagonal board, leaving out
 * tutorial-forbidden slots for an AI player. Both read the game through GameManager.Instance, so
 * results reflect the state at call time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorsaNix.Utils;
using LorvaTor;
using UnityEngine;

public static class PlayerActionQuantityCalculator
    {
        /// <summary>
        /// Expands aGridTileType to its derived types and keeps only placed tiles. It can restrict
        /// them to Mars slots, and for any target but Everyone to tiles owned by the targeted
        /// players, before counting them.
        /// </summary>
        public static int CalculateQuantityByTilesOnBoard(ECardTarget aCardTarget, EGridTileType aGridTileType, int aCurrentPlayerID, bool isMarsOnly = false)
        {
            TM_GameBoardData boardData = GameManager.Instance.Game.GameData.BoardData;

            var tileTypes = aGridTileType.GetDerivedTileTypes();
            IEnumerable<TM_GridSlotTileData> tiles = boardData.GetPlacedTiles(tileTypes);

            if (isMarsOnly)
            {
                tiles = tiles.GetMarsSlots();
            }

            if (aCardTarget != ECardTarget.Everyone)
            {
                List<int> players = GetPlayerIDsByCardTarget(aCardTarget, aCurrentPlayerID);
                tiles = tiles.GetOwnedPlacedTiles(players);
            }
            
            return tiles.Count();
        }

        /// <summary>
        /// A card id other than -1 returns the stored count for that card on the current player's
        /// board, ignoring aCardTarget and aResourceType. An id of -1 sums every card holding
        /// aResourceType across the targeted players.
        /// </summary>
        public static int CalculateQuantityByCardResource(ECardTarget aCardTarget, int aCardID, EResourceType aResourceType, int aCurrentPlayerID)
        {
            if (aCardID != -1)
            {
                TM_PlayerBoardData player = GameManager.Instance.Game.GameData.GetPlayerBoardData(aCurrentPlayerID);
                if (player.ResourcesOnCards.ContainsKey(aCardID))
                {
                    return player.ResourcesOnCards[aCardID].Item2;
                }
                else 
                { 
                    // A missing entry is logged with the card's localized name and counts as zero.
                    TM_CardData card = GameManager.Instance.DataSet.CardDataSet.GetCardById(aCardID);
                    Debug.LogError($"ResourcesOnCards key not found for card: {card.GetLocalizedName(true)}");
                    return 0;
                }
            }
            else 
            {
                List<int> players = GetPlayerIDsByCardTarget(aCardTarget, aCurrentPlayerID);
                return CalculateQuantityByCardResource(players, aResourceType);
            }
        }
        
        public static int CalculateQuantityByPlayerTag(ECardTarget aCardTarget, ETagType aTag, int aCurrentPlayerID, bool aEnabledWildTags)
        {
            return CalculateQuantityByPlayerTag(aTag, GetPlayerIDsByCardTarget(aCardTarget, aCurrentPlayerID), aCurrentPlayerID, aEnabledWildTags);
        }

        public static int CalculateQuantityByPlayerTags(ECardTarget aCardTarget, ETagType aTags, int aCurrentPlayerID, bool aEnabledWildTags)
        {
            return CalculateQuantityByPlayerTags(aTags, GetPlayerIDsByCardTarget(aCardTarget, aCurrentPlayerID), aCurrentPlayerID, aEnabledWildTags);
        }

        /// <summary>
        /// Loops over every board and adds only those listed in aPlayerIDs. The second
        /// GetTagQuantity argument is true only for the current player, only with aEnabledWildTags
        /// set, and only for a tag other than Wild or Event.
        /// </summary>
        public static int CalculateQuantityByPlayerTag(ETagType aTag, List<int> aPlayerIDs, int aCurrentPlayerID, bool aEnabledWildTags)
        {
            int quantity = 0;
            foreach (var entry in GameManager.Instance.Game.GameData.PlayerBoardData)
            {
                if (aPlayerIDs.Contains(entry.Key))
                {
                    quantity += entry.Value.TagBank.GetTagQuantity(aTag, (aTag != ETagType.Wild && aTag != ETagType.Event) && aEnabledWildTags && entry.Key == aCurrentPlayerID);
                }
            }
            return quantity;
        }

        /// <summary>
        /// aTags is a flag mask, and every ETagType value set in it is counted separately and
        /// summed. For example, a two-tag mask for a player holding 2 and 3 of those tags gives 5.
        /// </summary>
        public static int CalculateQuantityByPlayerTags(ETagType aTags, List<int> aPlayerIDs, int aCurrentPlayerID, bool aEnabledWildTags)
        {
            int quantity = 0;

            // The wild argument is forced off when the mask contains Wild, or when it is exactly
            // the single Event flag.
            if (aTags.HasOffsetFlag(ETagType.Wild) || (aTags.HasOffsetFlag(ETagType.Event) && aTags.IsSingleFlag()))
            {
                aEnabledWildTags = false;
            }
                
            // The enum values are read once, outside the player loop, and each is tested against
            // the mask with HasOffsetFlag.
            System.Collections.IList tagTypes = Enum.GetValues(typeof(ETagType));
        
            foreach (var entry in GameManager.Instance.Game.GameData.PlayerBoardData)
            {
                if (aPlayerIDs.Contains(entry.Key))
                {
                    for (int i = 0; i < tagTypes.Count; i++) 
                    {
                        ETagType tag = (ETagType)tagTypes[i];
                        if (aTags.HasOffsetFlag(tag))
                        {
                            quantity += entry.Value.TagBank.GetTagQuantity(tag, 
                                aEnabledWildTags && entry.Key == aCurrentPlayerID);
                        }
                    }
                }
            }
            return quantity;
        }

        /// <summary>
        /// Sums the second tuple item of each card entry whose first item equals aResourceType,
        /// over the listed players only.
        /// </summary>
        private static int CalculateQuantityByCardResource(List<int> aPlayerIDs, EResourceType aResourceType)
        {
            int quantity = 0;
            for (int i = 0; i < aPlayerIDs.Count; i++)
            {
                foreach (var entry in GameManager.Instance.Game.GameData.GetPlayerBoardData(aPlayerIDs[i]).ResourcesOnCards)
                {
                    if (entry.Value.Item1 == aResourceType)
                    {
                        quantity += entry.Value.Item2;
                    }
                }
            }
            return quantity;
        }

        /// <summary>
        /// Opponents filters with Where into a new list, leaving the one returned by
        /// GetPlayersLocalIDs untouched. Any target other than these three returns an empty list,
        /// which gives zero for tag and card-resource counts.
        /// </summary>
        private static List<int> GetPlayerIDsByCardTarget(ECardTarget aCardTarget, int aCurrentPlayerID)
        {
            List<int> playerIDs = new List<int>();
            switch (aCardTarget)
            {
                case ECardTarget.Self:
                    playerIDs.Add(aCurrentPlayerID);
                    break;
                case ECardTarget.Opponents:
                    playerIDs = GameManager.Instance.Game.GameInfo.GetPlayersLocalIDs().Where(p => p != aCurrentPlayerID).ToList();
                    break;
                case ECardTarget.Everyone:
                    playerIDs = GameManager.Instance.Game.GameInfo.GetPlayersLocalIDs();
                    break;
            }
            return playerIDs;
        }
}
/// <summary>
/// Holds one player id and an optional PlayerAction; without an action, GetTilesByRule skips the
/// affordability filter.
/// </summary>
public class TilePlacementController
    {
        private readonly int           m_PlayerID;
        private readonly PlayerAction  m_PlayerAction;
        
        public TilePlacementController(int aPlayerID, PlayerAction aPlayerAction)
        {
            m_PlayerID      = aPlayerID;
            m_PlayerAction  = aPlayerAction;
        }
        
        /// <summary>
        /// Maps each placement rule to one board query for m_PlayerID, then filters the result to
        /// slots the player can afford for the stored action, when one is set.
        /// </summary>
        public List<TM_GridSlotTileData> GetTilesByRule(ETilePlacementRules aPlacementRules, TM_GameBoardData aBoardData, EGridTileType aPlacedTileType)
        {
            List<TM_GridSlotTileData> availableTilesList = null;
            switch (aPlacementRules)
            {
                case ETilePlacementRules.GreeneryRules:
                    availableTilesList = aBoardData.GetAvailableGreenerySlots(m_PlayerID);
                    break;
                case ETilePlacementRules.OceanRules:
                    availableTilesList = aBoardData.GetAvailableOceanSlots(false);
                    break;
                case ETilePlacementRules.LavaFlowsRule:
                    // When named volcanic slots exist, only their available ones are offered. When
                    // none exist, a city falls back to ordinary city slots and any other tile type
                    // to land slots.
                    List<TM_GridSlotTileData> lavaTiles = aBoardData.GetNamedSlots(m_PlayerID, EGridTileLocationName.VolcanicArea);
                    if (lavaTiles.Count == 0 && aPlacedTileType == EGridTileType.City)
                        availableTilesList = aBoardData.GetAvailableCitySlots(m_PlayerID);
                    else if (lavaTiles.Count == 0)
                        availableTilesList = aBoardData.GetAvailableLandSlots(m_PlayerID);
                    else
                        availableTilesList = BoardDataUtils.GetAvailableSlots(lavaTiles, m_PlayerID).ToList();
                    break;
                case ETilePlacementRules.NoctisCityRule:
                    // Uses the available named Noctis slots when any exist, and otherwise falls
                    // back to ordinary city slots.
                    List<TM_GridSlotTileData> noctisTiles = aBoardData.GetNamedSlots(m_PlayerID, EGridTileLocationName.NoctisCity);
                    if (noctisTiles.Count == 0)
                        availableTilesList = aBoardData.GetAvailableCitySlots(m_PlayerID);
                    else
                        availableTilesList = BoardDataUtils.GetAvailableSlots(noctisTiles, m_PlayerID).ToList();
                    break;
                case ETilePlacementRules.CityRules:
                    availableTilesList = aBoardData.GetAvailableCitySlots(m_PlayerID);
                    break;
                case ETilePlacementRules.AnywhereButWater:
                // Both rules share the same land-slot query.
                case ETilePlacementRules.AnywhereButNoctisRules:
                    availableTilesList = aBoardData.GetAvailableLandSlots(m_PlayerID);
                    break;
                case ETilePlacementRules.MiningAreaRules:
                    availableTilesList = aBoardData.GetAvailableMiningRightsSlots(m_PlayerID);
                    break;
                case ETilePlacementRules.MiningAreaAdjacentToYouRules:
                    availableTilesList = aBoardData.GetAvailableMiningAreaSlots(m_PlayerID);
                    break;
                case ETilePlacementRules.NoAdjacentTilesRules:
                    availableTilesList = aBoardData.GetAvailableLandSlotsWithoutAdjacentTile(m_PlayerID);
                    break;
                case ETilePlacementRules.AdjacentToCity:
                    // The count argument is 1 here and 2 for the two-city rule, with the city
                    // types taken from GridTileTypeHelper.
                    availableTilesList = aBoardData.GetAvailableLandSlotsNear(m_PlayerID, GridTileTypeHelper.CityTileTypes, 1);
                    break;
                case ETilePlacementRules.AdjacentToTwoCities:
                    availableTilesList = aBoardData.GetAvailableLandSlotsNear(m_PlayerID, GridTileTypeHelper.CityTileTypes, 2);
                    break;
                case ETilePlacementRules.AdjacentToGreenery:
                    availableTilesList = aBoardData.GetAvailableLandSlotsNear(m_PlayerID, EGridTileType.Greenery, 1);
                    break;
                case ETilePlacementRules.GanymedeRule:
                    availableTilesList = aBoardData.GetAvailableNamedSlots(m_PlayerID, EGridTileLocationName.GanymedeColony);
                    break;
                case ETilePlacementRules.PhobosRule:
                    availableTilesList = aBoardData.GetAvailableNamedSlots(m_PlayerID, EGridTileLocationName.PhobosSpaceHaven);
                    break;
                case ETilePlacementRules.AllAvailableRules :
                    availableTilesList = aBoardData.GetAvailableSlots(m_PlayerID);
                    break;
                default:
                    // An unhandled rule logs an error and yields an empty list rather than null,
                    // so the affordability filter below still runs.
                    Debug.LogError("[TilePlacementController] placement rules of type " + aPlacementRules + " are not handled");
                    availableTilesList = new List<TM_GridSlotTileData>();
                    break;
            }

            if (m_PlayerAction != null)
            {
                return BoardDataUtils.GetAffordableSlots(availableTilesList, m_PlayerID, m_PlayerAction).ToList();
            }
            else
            {
                return availableTilesList;
            }
        }

        /// <summary>
        /// Highlights every given slot, with one exception. In an active tutorial with a setup,
        /// when this controller's player is an AI agent, slots listed in NonAllowedAITilePlacement
        /// stay unhighlighted.
        /// </summary>
        public void HighlightTiles(List<TM_GridSlotTileData> aTiles)
        {
            bool isTutorial = false;
            TM_Tutorial tutorial = TM_TutorialManager.Instance.CurrentTMTutorial;
            if (TM_TutorialManager.Instance.IsTutorialActive() && tutorial.Setup != null && GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId(m_PlayerID).Agent is TM_AIAgent)
                isTutorial = true;
            
            HexagonalBoard board = GameManager.Instance.Game.Board;
            foreach (TM_GridSlotTileData slot in aTiles)
            {
                if (!isTutorial || tutorial == null || !tutorial.Setup.NonAllowedAITilePlacement.Contains(slot.Infos.TileID))
                    board.HighlightTile(slot.Infos.TileID);
            }
        }

        /// <summary>
        /// Computes slots against the live board data, highlights them and returns the same list to
        /// the caller.
        /// </summary>
        public List<TM_GridSlotTileData> HighlightTiles(ETilePlacementRules aTilePlacementRules, EGridTileType aTileType)
        {
            List<TM_GridSlotTileData> availableSlots = GetTilesByRule(aTilePlacementRules, GameManager.Instance.Game.GameData.BoardData, aTileType);
            HighlightTiles(availableSlots);
            return availableSlots;
        }

        /// <summary>
        /// Highlights raw tile ids directly, with no rule or tutorial filtering.
        /// </summary>
        public void HighlightTiles(List<int> aTiles)
        {
            for (int i = 0; i < aTiles.Count; i++)
            {
                GameManager.Instance.Game.Board.HighlightTile(aTiles[i]);
            }
        }

    }
