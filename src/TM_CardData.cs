/*
 * Asset describing one card: requirements, cost, effects, actions, tags and art. Each localization
 * key is a fixed prefix plus the card number, and the localized getters pass those keys to the
 * localization interface. ValidateAllRequirements refills the current player's temporary wild
 * tags, then runs each requirement's IsValid, so tag requirements share those wilds within one
 * pass.
 */
using System.Collections.Generic;
using UnityEngine;
using LorvaTor.Localization;
public class TM_CardData : ScriptableObject {
    public int CardId;
    public string CardDisplayedId;
    public ECardEra Era;
    public bool IsPreludeCard;
    public List<TM_CardRequirement> Requirements = new List<TM_CardRequirement>();
    public List<TM_CardRequirement> OverridingRequirements = new List<TM_CardRequirement>();
    public int Cost;
    public bool CanHoldResource;
    public bool ContainRulesExceptions;
    public EResourceType HeldResource;
    public IncreaseVictoryPointEffect VictoryPointEffect;
    public ECardColor Color;
    public Sprite Image;
    public List<TM_CardEffect> PassiveEffects = new List<TM_CardEffect>();
    public List<TM_CardEffect> ImmediateEffects = new List<TM_CardEffect>();
    public List<TM_CardAction> Actions = new List<TM_CardAction>();
    public List<ETagType> Tags = new List<ETagType>();

    /// <summary>
    /// Uses CardDisplayedId when it is set; otherwise pads CardId to three digits, so 7 gives "007"
    /// and 1234 stays "1234".
    /// </summary>
    public string GetCardNumber() {
        if(!string.IsNullOrEmpty(CardDisplayedId)) {
			return CardDisplayedId;
        }
        return CardId.ToString("000");
    }

    /// <summary>
    /// With the number included, the text reads like "007: " followed by the localized name.
    /// </summary>
    public string GetLocalizedName(bool aWithNumber = true) {
        return (aWithNumber ? GetCardNumber() + ": " : "") + LocalizationInterface.GetLocalizedText(GetNameLocalizationID());
    }

    public string GetLocalizedDescription() {
        return LocalizationInterface.GetLocalizedText(GetDescriptionLocalizationID());
    }

    public string GetLocalizedDescriptionUnsafe() {
        return LocalizationInterface.SetLocalizedTextID(GetDescriptionLocalizationID());
    }

    public string GetLocalizedAction() {
        return LocalizationInterface.GetLocalizedText(GetActionLocalizationID());
    }

    public string GetLocalizedActionUnsafe() {
        return LocalizationInterface.SetLocalizedTextID(GetActionLocalizationID());
    }

    public string GetLocalizedEffect() {
        return LocalizationInterface.GetLocalizedText(GetEffectLocalizationID());
    }

    public string GetLocalizedEffectUnsafe() {
        return LocalizationInterface.SetLocalizedTextID(GetEffectLocalizationID());
    }

    public string GetLocalizedRequirement() {
        return LocalizationInterface.GetLocalizedText(GetRequirementLocalizationID());
    }

    public string GetLocalizedRequirementUnsafe() {
        return LocalizationInterface.SetLocalizedTextID(GetRequirementLocalizationID());
    }

    public string GetLocalizedVictoryPointDescription() {
        return LocalizationInterface.GetLocalizedText(GetVictoryPointDescriptionLocalizationID());
    }

    public string GetLocalizedVictoryPointDescriptionUnsafe() {
        return LocalizationInterface.SetLocalizedTextID(GetVictoryPointDescriptionLocalizationID());
    }

    public string GetLocalizedFlavour() {
        return LocalizationInterface.GetLocalizedText(GetFlavourLocalizationID());
    }

    public string GetLocalizedFlavourUnsafe() {
        return LocalizationInterface.SetLocalizedTextID(GetFlavourLocalizationID());
    }

    /// <summary>
    /// For card 7 the key is "Card/cardname_007"; changing GetCardNumber changes every key built
    /// below.
    /// </summary>
    public string GetNameLocalizationID() {
        return "Card/cardname_" + GetCardNumber();
    }

    public string GetDescriptionLocalizationID() {
        return "Card/carddescription_" + GetCardNumber();
    }

    public string GetActionLocalizationID() {
        return "Card/cardaction_" + GetCardNumber();
    }

    public string GetEffectLocalizationID() {
        return "Card/cardeffect_" + GetCardNumber();
    }

    public string GetRequirementLocalizationID() {
        return "Card/cardrequirement_" + GetCardNumber();
    }

    public string GetVictoryPointDescriptionLocalizationID() {
        return "Card/cardvpdescription_" + GetCardNumber();
    }

    public string GetFlavourLocalizationID() {
        return "Card/cardflavour_" + GetCardNumber();
    }

    /// <summary>
    /// Only Requirements is counted; OverridingRequirements is not read here or by the validation
    /// methods.
    /// </summary>
    public bool HasRequirements() {
        return Requirements.Count > 0;
    }

    /// <summary>
    /// The refill must come first because tag requirements spend temporary wild tags while
    /// validating. The loop stops at the first failure, leaving later requirements unchecked, and
    /// an empty list returns true.
    /// </summary>
    public bool ValidateAllRequirements() {
        //we fill wild tags allowed : 
        GameManager.Instance.Game.GameData.GetPlayerBoardData(GameManager.Instance.Game.GameInfo.CurrentPlayerLocalId).TagBank.RefillTemporaryNumberOfWildTagsRemaining();
        foreach(TM_CardRequirement requirement in Requirements) {
            if(!requirement.IsValid()) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Does not refill wild tags; an empty list returns true.
    /// </summary>
    public bool CanFulfillRequirements() {
        foreach(TM_CardRequirement requirement in Requirements) {
            if(!requirement.CanFulfillRequirement()) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Empties the requirement, effect and action lists; Tags, VictoryPointEffect and Image are
    /// left as they are.
    /// </summary>
    public void DeleteAssets() {
        Requirements.Clear();
        OverridingRequirements.Clear();
        PassiveEffects.Clear();
        ImmediateEffects.Clear();
        Actions.Clear();
    }

    /// <summary>
    /// Includes the card number, and the name part depends on the current localization.
    /// </summary>
    public override string ToString() {
        return GetLocalizedName();
    }
}
