/*
 * Runs one of the board's standard projects: it pays the price less the player's discount,
 * optionally partly in heat, and adds child actions that carry the project's outcome. The
 * constructor looks up the project data for the current board type and picks the children from
 * StandardProjectType. Sell Patents is not charged here; its income comes from its
 * SellCardsPlayerAction child. HandleGameActionEvent records the project as used and raises the
 * static OnStandardProjectPurchased event. It then applies the net MegaCredit change and animates
 * it unless the game is reloading.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using TorsaNix.Utils;
using DG.Tweening;
using LorvaTor;
using LorvaTor.Localization;
using System;
using UnityEngine;

public class StandardProjectPlayerAction : PlayerAction
{
    public EStandardProject StandardProjectType { get; private set; }
    TM_StandardProjectDataInfo StandardProjectData;

    /// <summary>
    /// Static and shared by all instances; raised from HandleGameActionEvent after heat is spent
    /// and before MegaCredits change.
    /// </summary>
    public static Action<EStandardProject, int> OnStandardProjectPurchased;
    public static void TriggerOnStandardProjectPurchased(EStandardProject aProjectType, int aPlayerID)
    {
        OnStandardProjectPurchased?.Invoke(aProjectType, aPlayerID);
    }

    public StandardProjectPlayerAction(int aPlayerID, EStandardProject aStandardProjectType) : base(aPlayerID)
    {
        StandardProjectType = aStandardProjectType;
        // Kept for the playability check; the cost and payment paths look the price up again.
        StandardProjectData = MonoSingleton<GameManager>.Instance.DataSet.GetStandardProjectDataSet(MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.BoardType).GetStandardProjectDataInfoByType(StandardProjectType);

        // Project types without a case here get no child actions.
        switch (StandardProjectType)
        {
            case EStandardProject.SellPatents:
                {
                    AddChildAction(new SellCardsPlayerAction(PlayerID));
                }
                break;

            case EStandardProject.PowerPlant:
                {
                    AddChildAction(new IncreaseResourcePlayerAction(PlayerID, EResourceType.Energy, aIsProdResource: true, 1));
                }
                break;

            case EStandardProject.Asteroid:
                {
                    AddChildAction(new IncreaseGlobalParameterPlayerAction(PlayerID, EGlobalParameter.TemperatureLevel, 1));
                }
                break;

            case EStandardProject.Aquifer:
                {
                    AddChildAction(new PlaceOceanTilePlayerAction(PlayerID));
                }
                break;

            case EStandardProject.Greenery:
                {
                    AddChildAction(new PlaceGreeneryTilePlayerAction(PlayerID));
                }
                break;

            case EStandardProject.City:
                {
                    // City has two children: the tile placement and one MegaCredit of production.
                    AddChildAction(new PlaceCityTilePlayerAction(PlayerID));
                    AddChildAction(new IncreaseResourcePlayerAction(PlayerID, EResourceType.MegaCredit, aIsProdResource: true, 1));
                }
                break;

            case EStandardProject.BufferGas:
                {
                    AddChildAction(new IncreaseTerraformingRatingPlayerAction(PlayerID, 1));
                }
                break;
        }
    }

    public override float EvaluateAIValueSpecific()
    {
        float lSPValue = m_PlayerDynamicValues.GetStandardProjectValue(StandardProjectType);

        switch (StandardProjectType)
        {
            case EStandardProject.PowerPlant:
                {
                    // Current energy production lowers the value; for example, a value of 10,
                    // production of 2 and a decrement of 1.5 give 10 - 3 = 7.
                    return lSPValue - MonoSingleton<GameManager>.Instance.Game.GameData.PlayerBoardData[PlayerID].ResourceBank[EResourceType.Energy].ProductionQuantity * m_PlayerDynamicValues.PowerPlantDecrementValue;
                }
            default:
                {
                    return lSPValue;
                }
        }
    }

    protected override float EvaluateAICostSpecific()
    {
        int lCost = MonoSingleton<GameManager>.Instance.DataSet.GetStandardProjectDataSet(MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.BoardType).GetStandardProjectDataInfoByType(StandardProjectType).Price;
        // The AI discount comes from the dynamic values, not from the passive discounts used for
        // payment, and the cost is floored at 0; for example, a price of 11 with a discount of 14
        // costs 0.
        lCost = Mathf.Max(0, (int)(lCost - m_PlayerDynamicValues.StandardProjectDiscount));

        return lCost;
    }

    protected override bool EvaluateCanPlayActionSpecific()
    {
        TM_PlayerProductionResourceData lMCreds = m_PlayerBoardData.ResourceBank[EResourceType.MegaCredit];
        // Playability compares the discounted price, as the payment charges it, with MegaCredits
        // alone, so heat is not counted.
        return StandardProjectData.Price - m_PlayerBoardData.PassiveValues.StandardProjectDiscounts[StandardProjectType] <= lMCreds.Quantity;
    }

    public override RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent CreateActionEventSpecific()
    {
        RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent lActionEvent = new RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent(PlayerID, MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID, (int)EActionType.StandardProject);
        lActionEvent.StandardProjectType = (int)StandardProjectType;

        return lActionEvent;
    }

    public override bool RequireInputToCompleteAction(RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent aGameActionEvent)
    {
        return false;
    }

    public override void HandleGameActionEvent(RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent aGameActionEvent, Action aCallback)
    {
        // Critical error
        if (MonoSingleton<GameManager>.Instance.Game == null)
        {
            // Logs and returns before any state is changed.
            AsmoLogInfoAction(AsmoLogger.Severity.Error, " :: Game is null ref");
            return;
        }

        TM_PlayerBoardData lPlayerBoard = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID);
        TM_PassiveValues lPassiveValues = lPlayerBoard.PassiveValues;

        // Compute addition to MCredits
        int lCreditQuantityAddition = 0;

        EStandardProject lProject = (EStandardProject)aGameActionEvent.StandardProjectType;
        // Recorded for every project, Sell Patents included.
        lPlayerBoard.AddToUsedStandardProjects(lProject);

        if (lProject != EStandardProject.SellPatents)
        {
            // The discounted price enters as a negative addition.
            lCreditQuantityAddition -= (MonoSingleton<GameManager>.Instance.DataSet.GetStandardProjectDataSet(MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.BoardType).GetStandardProjectDataInfoByType(lProject).Price - lPassiveValues.StandardProjectDiscounts[lProject]);
        }

        // Spend valid ressource to materia
        Sequence lAnim = DOTween.Sequence();

        if (aGameActionEvent.ResourcesToSpend.Count > 0)
        {
            // Heat offsets the price; with a price of 11, a discount of 3, 2 heat and a conversion
            // rate of 1, the addition is -8 + 2 = -6.
            int lHeatQty = aGameActionEvent.GetResourceToSpend(EResourceType.Heat);

            if (lHeatQty > 0)
            {
                lCreditQuantityAddition += lHeatQty * MonoSingleton<GameManager>.Instance.DataSet.ConversionDataSet.HeatToMegaCredit;

                TM_PlayerProductionResourceData lHeat = lPlayerBoard.ResourceBank[EResourceType.Heat];
                // Heat leaves the bank immediately, and its animation is queued before the
                // MegaCredit one.
                lHeat.IncrementQuantityValue(-lHeatQty);

                if (MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.IsCurrentlyDisplayingPlayer(PlayerID))
                {
                    lAnim.Append(MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.GetResourceAnimationSequence(EResourceType.Heat, false, lHeat.Quantity, -lHeatQty));
                }
                lAnim.Append(MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTabs.GetResourceQuantityChangeSequence(PlayerID, EResourceType.Heat, false, -lHeatQty));
            }
        }

        TriggerOnStandardProjectPurchased(lProject, aGameActionEvent.PlayerLocalID);

        TM_PlayerProductionResourceData lCreds = lPlayerBoard.ResourceBank[EResourceType.MegaCredit];
        // A single net change covers both the price and the heat credit.
        lCreds.IncrementQuantityValue(lCreditQuantityAddition);

        // Animation
        if (MonoSingleton<GameManager>.Instance.Game.GameFlow.IsReloadingGame)
        {
            // Reloading skips the animation sequence built above and continues at once.
            aCallback?.Invoke();
        }
        else
        {
            // No MegaCredit animation is queued when the net change is 0, as with Sell Patents or
            // a price fully covered by heat.
            if (lCreditQuantityAddition != 0)
            {
                if (MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.IsCurrentlyDisplayingPlayer(PlayerID))
                {
                    lAnim.Append(MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.GetResourceAnimationSequence(EResourceType.MegaCredit, false, lCreds.Quantity, lCreditQuantityAddition));
                }
                lAnim.Append(MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTabs.GetResourceQuantityChangeSequence(PlayerID, EResourceType.MegaCredit, false, lCreditQuantityAddition));
            }

            // The callback runs only after the queued animations.
            lAnim.AppendCallback(() =>
            {
                aCallback?.Invoke();
            });
        }
    }

    // ----------  Game Log ---------------------------------------------------------------------------------------
    string GetStandardProjectName()
    {
        // Unlisted project types give an empty name.
        switch (StandardProjectType)
        {
            case EStandardProject.SellPatents:
                return LocalizationInterface.GetLocalizedText("Board/sp_sellpatent_title");
            case EStandardProject.Asteroid:
                return LocalizationInterface.GetLocalizedText("Board/sp_asteroid_title");
            case EStandardProject.PowerPlant:
                return LocalizationInterface.GetLocalizedText("Board/sp_powerplant_title");
            case EStandardProject.Aquifer:
                return LocalizationInterface.GetLocalizedText("Board/sp_aquifer_title");
            case EStandardProject.Greenery:
                return LocalizationInterface.GetLocalizedText("Board/sp_greenery_title");
            case EStandardProject.City:
                return LocalizationInterface.GetLocalizedText("Board/sp_city_title");
            case EStandardProject.BufferGas:
                return LocalizationInterface.GetLocalizedText("Board/sp_buffergas_title");
            default:
                return "";
        }
    }

    public override string GetPlayerLogString(RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent aActionEvent)
    {
        return GetStandardProjectName() + " (" + LocalizationInterface.GetLocalizedText("Log/StandardProject") + ")";
    }

    public override string GetActionNameInfo()
    {
        return $"({ActionID}) Standard Project: {StandardProjectType.ToString()}";
    }
}
