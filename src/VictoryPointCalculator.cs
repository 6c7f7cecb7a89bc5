/*
 * Converts one card's victory point effect into points for a player, using
 * PlayerActionQuantityCalculator or the board data according to the effect kind. Effect kinds
 * without a case give 0.
 */
using System.Linq;

public static class VictoryPointCalculator
    {
        public static int CalculateVictoryPoints(int aPlayerID, int aCardId, IncreaseVictoryPointEffect aVictoryPointEffect)
        {
            int vpToIncrease = 0;
            TM_GameBoardData board = GameManager.Instance.Game.GameData.BoardData;
            IncreaseVictoryPointEffect newEffect = aVictoryPointEffect;
            TM_CardData card = GameManager.Instance.DataSet.CardDataSet.GetCardById(aCardId);
            switch (newEffect.VPEffect)
            {
                case ECardVPEffect.Static:
                    vpToIncrease = newEffect.Value;
                    break;
                case ECardVPEffect.ByTag:
                    // Integer division drops remainders: 5 matching tags with TagAmount 2 give 2
                    // points. aEnabledWildTags is passed as false.
                    vpToIncrease = PlayerActionQuantityCalculator.CalculateQuantityByPlayerTag(newEffect.VPEffectTarget, newEffect.TagType, aPlayerID, false) / newEffect.TagAmount;
                    break;
                case ECardVPEffect.ByTileType:
                    vpToIncrease = PlayerActionQuantityCalculator.CalculateQuantityByTilesOnBoard(newEffect.VPEffectTarget, newEffect.TileType, aPlayerID) / newEffect.TileAmount;
                    break;
                case ECardVPEffect.ByCardResource:
                    // Passing the card's own id counts only the resources on that card for
                    // aPlayerID. For example, 7 resources, CardResourceAmount 3 and Value 2 give 7
                    // / 3 = 2, times 2 = 4.
                    vpToIncrease = PlayerActionQuantityCalculator.CalculateQuantityByCardResource(newEffect.VPEffectTarget, card.CardId, card.HeldResource, aPlayerID ) / newEffect.CardResourceAmount * newEffect.Value;
                    break;
                case ECardVPEffect.MustHaveAtLeastXResourcesOnCard:
                    // Reads this card's entry directly, with no existence check, and grants Value
                    // once the count reaches CardResourceAmount.
                    bool hasEnoughResourcesOnCard = GameManager.Instance.Game.GameData.GetPlayerBoardData(aPlayerID).ResourcesOnCards[card.CardId].Item2 >= newEffect.CardResourceAmount;
                    vpToIncrease = hasEnoughResourcesOnCard ? newEffect.Value : 0;
                    break;
                case ECardVPEffect.ByCapital:
                    // Counts water tiles next to placed Capital tiles across the whole board, with
                    // no owner filter.
                    vpToIncrease = board.GetPlacedTiles(EGridTileType.Capital).GetAdjacentPlacedTiles(GridTileTypeHelper.WaterTileTypes).Count();
                    break;
                case ECardVPEffect.ByCommercialDistrict:
                    vpToIncrease = board.GetPlacedTiles(EGridTileType.CommercialDistrict).GetAdjacentPlacedTiles(GridTileTypeHelper.CityTileTypes).Count();
                    break;
            }
            
            return vpToIncrease;
        }
    }
