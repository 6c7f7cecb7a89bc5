/*
 * Serializable description of one corporation: sprites, display toggles, tags, effects, actions,
 * localization keys and per-resource AI bonus values. Its type, era and game variant are stored as
 * raw ints and mapped back to enum members on each read. When the stored int matches no member, a
 * default member is returned instead. Helpers read the starting megacredits from the starting
 * effects and count effects not flagged to be ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using System.Linq;
using LorvaTor.Localization;

[System.Serializable]
public class TM_CorporationDataInfo {
    [UnityEngine.SerializeField]
    int CorporationTypeValue;

    [UnityEngine.SerializeField]
    int EraValue;

    [UnityEngine.SerializeField]
    int GameVariantValue;

    [Header("Sprites")]
    public Sprite CorporationSprite;
    public Sprite CorporationCardLogo;
    public Sprite PlayerTabIcon;
    public Sprite PlayerTrayIcon;

    public bool ShowPassiveEffects;
    public bool ShowActions;
    public bool ShowStartingEffects;
    public bool ShowForcedAction;

    public List<ETagType> Tags = new List<ETagType>();

    public List<TM_CardEffect> Effects;
    public List<TM_CardAction> Actions;
    public List<TM_CardEffect> StartingEffects;
    public TM_CardAction ForcedAction;

    public string CorporationNameLocalizationId;
    public string CorporationFlavorTextLocalizationID;
    public string CorporationStartingMoneyLocalizationID;
    public string CorporationEffectOrActionLocalizationID;

    [Header("Resource Bonuses")]
    public List<AIResourceBonus> ResourceBonuses = new List<AIResourceBonus>();
    public bool ResourceBonusesFoldout;

    public ECorporationType CorporationType {
        // Scans all enum members on every call. Example: a stored 999 with no matching member
        // reads as Beginner.
        get {
            List<ECorporationType> allCorporationTypes = Enum.GetValues(typeof(ECorporationType)).Cast<ECorporationType>().ToList();
            if(allCorporationTypes.Exists(v => (int)v == CorporationTypeValue)) {
                return allCorporationTypes.Find(v => (int)v == CorporationTypeValue);
            }
            return ECorporationType.Beginner;
        }
    }
    /// <summary>
    /// Same mapping with Basic as the fallback. The constructor leaves EraValue at 0, so it maps to
    /// the member valued 0 if one exists.
    /// </summary>
    public ECardEra Era {
        get {
            List<ECardEra> allEras = Enum.GetValues(typeof(ECardEra)).Cast<ECardEra>().ToList();
            if(allEras.Exists(v => (int)v == EraValue)) {
                return allEras.Find(v => (int)v == EraValue);
            }
            return ECardEra.Basic;
        }
    }
    /// <summary>
    /// Same mapping with Cheat1 as the fallback; the constructor also leaves GameVariantValue at 0.
    /// </summary>
    public EGameVariant GameVariant {
        get {
            List<EGameVariant> allGameVariants = Enum.GetValues(typeof(EGameVariant)).Cast<EGameVariant>().ToList();
            if(allGameVariants.Exists(v => (int)v == GameVariantValue)) {
                return allGameVariants.Find(v => (int)v == GameVariantValue);
            }
            return EGameVariant.Cheat1;
        }
    }

    [System.Serializable]
    public class AIResourceBonus {
        public EResourceType ResourceType;
        public bool IsProduction;
        public float BonusValue;
    }

    public TM_CorporationDataInfo(ECorporationType aCorporationType) {
        CorporationTypeValue = (int)aCorporationType;
    }

    /// <summary>
    /// Returns the Value of the first positive, non-production MegaCredit increase in
    /// StartingEffects. If there is none, it logs an error and returns 0.
    /// </summary>
    public int GetStartingMegaCredits() {
        foreach(TM_CardEffect effect in StartingEffects) {
            if(effect is IncreaseResourceEffect) {
                IncreaseResourceEffect e = (IncreaseResourceEffect)effect;
                if(e.ResourceType == EResourceType.MegaCredit && !e.IsResourceProduction && e.Value > 0) {
                    return e.Value;
                }
            }
        }
        Debug.LogError("Corporation doesn't have starting megacredits !");
        return 0;
    }

    public string GetLocalizedName() {
        return LocalizationInterface.GetLocalizedText(CorporationNameLocalizationId);
    }

    /// <summary>
    /// A null Effects list counts as zero.
    /// </summary>
    public int CountEffects() {
        int count = 0;

        if(Effects != null) {
            for(int i = 0; i < Effects.Count; i++) {
                if(!Effects[i].IgnoreEffectInCount)
                    count++;
            }
        }

        return count;
    }
}
