/*
 * Compares the current local player's production of ResourceType with Value; always reported as
 * fulfillable.
 */
using UnityEngine;

using LorvaTor;

[System.Serializable]
public class ResourceProductionRequirement : TM_CardRequirement {
    public EResourceType ResourceType;

    public override bool IsValid() {
        int id = GameManager.Instance.Game.GameInfo.CurrentPlayerLocalId;
        int productionQuantity = GameManager.Instance.Game.GameData.GetPlayerBoardData(id).ResourceBank[ResourceType].ProductionQuantity;
        // MustBeHigher needs strictly more, otherwise strictly less; CanBeEqual also accepts
        // equality. Example: with Value 2, production 2 passes only when CanBeEqual is set.
        if((MustBeHigher && productionQuantity > Value) || (!MustBeHigher && productionQuantity < Value) || (CanBeEqual && productionQuantity == Value)) {
            return true;
        }

        return false;
    }
    public override bool CanFulfillRequirement() {
        return true;
    }
}
