/*
 * Checks a card requirement on temperature, oxygen or ocean level for the current local player.
 * Both methods read the player's passive values and return true at once when the matching
 * temporary ignore flag is set. Otherwise they widen the requirement by the global requirement
 * modifier plus the temporary discount, then compare the parameter's value with Value.
 * MustBeHigher selects a minimum check; when it is false, the check is a maximum.
 */
using UnityEngine;
using LorvaTor;

[System.Serializable]
public class GlobalParameterRequirement : TM_CardRequirement {
    public EGlobalParameter GlobalParameter;
    /// <summary>
    /// Temperature offsets are doubled, so each point of modifier or discount counts twice on the
    /// temperature scale.
    /// </summary>
    const int TEMPERATURE_STEP_MULTIPLIER = 2;
    public override bool IsValid() {
        TM_GlobalParameterData globalParameterData = null;
        int playerId = GameManager.Instance.Game.GameInfo.CurrentPlayerLocalId;
        TM_PassiveValues passiveValues = GameManager.Instance.Game.GameData.GetPlayerBoardData(playerId).PassiveValues;
        int globalParameterRequirementModifier = passiveValues.GlobalRequirementsModifier;
        int temporaryGlobalParameterDiscount = passiveValues.TemporaryGlobalParameterDiscount;

        switch(GlobalParameter) {
            case EGlobalParameter.TemperatureLevel:
                if(passiveValues.TemporaryIgnoringGlobalParameterRequirements.HasFlag(ECardRequirementIgnoring.TemperatureLevel)) {
                    return true;
                }
                globalParameterData = GameManager.Instance.Game.GameData.TemperatureLevel;
                globalParameterRequirementModifier *= TEMPERATURE_STEP_MULTIPLIER;
                temporaryGlobalParameterDiscount *= TEMPERATURE_STEP_MULTIPLIER;
                break;
            case EGlobalParameter.OxygenLevel:
                if(passiveValues.TemporaryIgnoringGlobalParameterRequirements.HasFlag(ECardRequirementIgnoring.OxygenLevel)) {
                    return true;
                }
                globalParameterData = GameManager.Instance.Game.GameData.OxygenLevel;
                break;
            case EGlobalParameter.OceanLevel:
                if(passiveValues.TemporaryIgnoringGlobalParameterRequirements.HasFlag(ECardRequirementIgnoring.OceanLevel)) {
                    return true;
                }
                globalParameterData = GameManager.Instance.Game.GameData.OceanLevel;
                break;
        }
        // For a minimum, an adjusted value below Value fails; for a maximum, a lowered value above
        // Value fails; equality passes in both cases. Example: minimum with Value 0, temperature
        // -4, modifier 2 and no discount. The modifier doubles to 4, and -4 + 4 = 0 is not below
        // 0, so the requirement is valid.
        if(MustBeHigher && globalParameterData.Value + globalParameterRequirementModifier + temporaryGlobalParameterDiscount < Value ||
            !MustBeHigher && globalParameterData.Value - globalParameterRequirementModifier - temporaryGlobalParameterDiscount > Value) {
            return false;
        }
        return true;
    }

    public override bool CanFulfillRequirement() {
        // A minimum requirement is always reported as fulfillable.
        if(MustBeHigher) {
            return true;
        }
        TM_GlobalParameterData globalParameterData = null;
        int playerId = GameManager.Instance.Game.GameInfo.CurrentPlayerLocalId;
        TM_PassiveValues passiveValues = GameManager.Instance.Game.GameData.GetPlayerBoardData(playerId).PassiveValues;
        int globalParameterRequirementModifier = passiveValues.GlobalRequirementsModifier;
        int temporaryGlobalParameterDiscount = passiveValues.TemporaryGlobalParameterDiscount;

        switch(GlobalParameter) {
            case EGlobalParameter.TemperatureLevel:
                if(passiveValues.TemporaryIgnoringGlobalParameterRequirements.HasFlag(ECardRequirementIgnoring.TemperatureLevel)) {
                    return true;
                }
                globalParameterData = GameManager.Instance.Game.GameData.TemperatureLevel;
                globalParameterRequirementModifier *= TEMPERATURE_STEP_MULTIPLIER;
                temporaryGlobalParameterDiscount *= TEMPERATURE_STEP_MULTIPLIER;
                break;
            case EGlobalParameter.OxygenLevel:
                if(passiveValues.TemporaryIgnoringGlobalParameterRequirements.HasFlag(ECardRequirementIgnoring.OxygenLevel)) {
                    return true;
                }
                globalParameterData = GameManager.Instance.Game.GameData.OxygenLevel;
                break;
            case EGlobalParameter.OceanLevel:
                if(passiveValues.TemporaryIgnoringGlobalParameterRequirements.HasFlag(ECardRequirementIgnoring.OceanLevel)) {
                    return true;
                }
                globalParameterData = GameManager.Instance.Game.GameData.OceanLevel;
                break;
        }
        // Same test as the maximum branch of IsValid, so for an upper bound this returns what
        // IsValid returns. Example: oxygen Value 5, level 7, modifier 2: 7 - 2 = 5 is not above 5,
        // so the result is true.
        return !(globalParameterData.Value - globalParameterRequirementModifier - temporaryGlobalParameterDiscount > Value);
    }
}
