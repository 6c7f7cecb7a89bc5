/*
 * A Unity ScriptableObject asset that holds the fixed configuration a game is built from: card,
 * corporation and UI data sets, starting values, global parameter ranges, default production
 * limits, and one board data set per board type. Per-board lookups index BoardDataSets by the
 * integer value of EBoardType, so the list needs an entry at the index of every board type that is
 * used. The GetCurrent variants read the board type from the running game through the GameManager
 * singleton, while the others take it as an argument.
 */
using UnityEngine;
using System.Collections.Generic;
using LorvaTor;


public class TM_GameDataSet : ScriptableObject 
{
    public TM_InitializationDataSet           InitializationDataSet;

    public TM_CardDataSet                     CardDataSet;
    public TM_CardDataSet                     PreludePhaseCardDataSet;
    public TM_CorporationDataSet              CorporationDataSet;
    public ColorBank                          ColorBank;

    public ScreenResourceDataSet              ScreenResourceDataSet;
    public CardResourceDataSet                CardResourceDataSet;
    public HUDAnimationDataSet                HUDAnimationDataSet;
    public TM_CustomSetupData                 VerticalSliceSetupDataSet;

    public AIDataSet                          AIDataSet;

    public GameVariantDataSet                 GameVariantDataSet;

    public StateMachineDataSet                StateMachineDataSet;
    
    public int                                InitialTerraformingRating;
    public int                                MaxNbActionPerTurn;
    /// <summary>
    /// Starting value of TM_GameData.GenerationLevel.
    /// </summary>
    public int                                InitialGenerationLevel;

    [Tooltip("Number of M€ earned when placing a tile near Water.")]
    public int                                MCreditEarnedPerAdjacentWaterTile;

    public List<TM_BoardDataSet>              BoardDataSets = new List<TM_BoardDataSet>();
    public HexagonalGridDataSet               GridDataSet;
    public TM_ConversionDataSet               ConversionDataSet = new TM_ConversionDataSet();

    public TM_GlobalResourceData              OceanData;
    public TM_GlobalResourceData              TemperatureData;
    public TM_GlobalResourceData              OxygenData;

    /// <summary>
    /// The field initializer gives new assets a zero production minimum for each of the six
    /// resources. Values saved in the asset replace it when the asset is loaded.
    /// </summary>
    public List<TM_PlayerResourceLimit>       ProductionLimits = new List<TM_PlayerResourceLimit>
    {
        new TM_PlayerResourceLimit {Resource = EResourceType.MegaCredit, ProductionMin = 0},
        new TM_PlayerResourceLimit {Resource = EResourceType.Steel,      ProductionMin = 0},
        new TM_PlayerResourceLimit {Resource = EResourceType.Titanium,   ProductionMin = 0},
        new TM_PlayerResourceLimit {Resource = EResourceType.Plant,      ProductionMin = 0},
        new TM_PlayerResourceLimit {Resource = EResourceType.Energy,     ProductionMin = 0},
        new TM_PlayerResourceLimit {Resource = EResourceType.Heat,       ProductionMin = 0}
    };

    public TM_AchievementDataInfo GetCurrentAchievementsDataInfo()
    {
        // Requires a running game, because the board type is read from
        // GameManager.Instance.Game.GameInfo.
        return BoardDataSets[(int)(LorvaTor.MonoSingleton<GameManager>.Instance.Game.GameInfo.BoardType)].AchievementsDataInfo;
    }

    public TM_AchievementDataSet_UI GetCurrentAchievementsDataInfoUI()
    {
        return BoardDataSets[(int)(LorvaTor.MonoSingleton<GameManager>.Instance.Game.GameInfo.BoardType)].AchievementsDataInfoUI;
    }

    public TM_StandardProjectDataSet GetCurrentStandardProjectDataSet()
    {
        return BoardDataSets[(int)(LorvaTor.MonoSingleton<GameManager>.Instance.Game.GameInfo.BoardType)].StandardProjectDataSet;
    }

    public TM_AchievementDataInfo GetAchievementsDataInfo(EBoardType boardType)
    {
        return BoardDataSets[(int)boardType].AchievementsDataInfo;
    }
    
    public TM_AchievementDataSet_UI GetAchievementsDataInfoUI(EBoardType boardType)
    {
        return BoardDataSets[(int)boardType].AchievementsDataInfoUI;
    }

    public TM_StandardProjectDataSet GetStandardProjectDataSet(EBoardType boardType)
    {
        return BoardDataSets[(int)boardType].StandardProjectDataSet;
    }

    public TM_BoardDataSet GetBoardDataSet(EBoardType boardType)
    {
        return BoardDataSets[(int)boardType];
    }

    public TM_GlobalResourceData GetGlobalResourceDataByGlobalParameterType(EGlobalParameter aGlobalParameterType)
    {
        switch (aGlobalParameterType)
        {
            case EGlobalParameter.OceanLevel:       return OceanData;
            case EGlobalParameter.TemperatureLevel: return TemperatureData;
            case EGlobalParameter.OxygenLevel:      return OxygenData;
        }

        Debug.LogError("Global parameter of type");
        // After logging, any unhandled parameter type returns null.
        return null;
    }

    public TM_CardData GetCardById(int aCardId)
    {
        // The main card set is checked first, so an ID found in both sets resolves to the main
        // one. The prelude set is searched only when the main set returns null.
        TM_CardData card = CardDataSet.GetCardById(aCardId);
        if (card == null)
        {
            card = PreludePhaseCardDataSet.GetCardById(aCardId);
        }

        return card;
    }
};
