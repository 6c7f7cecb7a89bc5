using System;
using System.Linq;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using DG.Tweening;
using LorvaTor;
using UnityEngine;
using LorvaTor.Audio;
using TorsaNix.Utils;
using LorvaTor.Configuration;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;

/// <summary>
/// Spends the configured heat amount, less any discount, and raises temperature through a child
/// action.
/// </summary>
public class HeatConversionPlayerAction : ConvertResourcePlayerAction
{
    private IncreaseGlobalParameterPlayerAction m_IncreaseTemperatureAction;

    public static Action<int> OnHeatConversionDone;

    public static void TriggerOnHeatConversionDone(int aPlayerLocalID)
    {
        OnHeatConversionDone?.Invoke(aPlayerLocalID);
    }
    
    public HeatConversionPlayerAction(int aPlayerID) : base(aPlayerID, 0, EResourceType.Heat, EResourceType.None, false, false, 
        MonoSingleton<GameManager>.Instance.DataSet.ConversionDataSet.GetConversionQuantityByResourceType(EResourceType.Heat))
    {
        m_IncreaseTemperatureAction = new IncreaseGlobalParameterPlayerAction(PlayerID,
            EGlobalParameter.TemperatureLevel);
        this.AddChildAction(m_IncreaseTemperatureAction);
    }

    public override float EvaluateAIValueSpecific()
    {
        var canIncrementTemperature =
            MonoSingleton<GameManager>.Instance.Game.GameData.GetGlobalParameterData(
                EGlobalParameter.TemperatureLevel).HasReachedMaxValue() == false;
        
        // Heat conversion is worth nothing to the AI once temperature is at its maximum.
        return canIncrementTemperature ? m_PlayerDynamicValues.HeatConvertionBaseValue : 0f;
    }

    public override string GetPlayerLogString(GameActionEvent aActionEvent)
    {
        return ConversionUtility.GetHeatConversionLogLocalizedText();
    }
    
    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        AsmoLogInfoAction(TorsaNix.Utils.AsmoLogger.Severity.Info, "Player " + aGameActionEvent.PlayerLocalID + " convert heat");
        
        // 2 - Update heat amounts
        TM_PlayerBoardData playerBD = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID);
        EResourceType heatResource = EResourceType.Heat;
        int subtractedHeat = MonoSingleton<GameManager>.Instance.DataSet.ConversionDataSet
            .GetConversionQuantityByResourceType(heatResource);
        // With a conversion quantity of 8 and a discount of 2, 6 heat is removed.
        subtractedHeat -= playerBD.PassiveValues.ConversionDiscounts[heatResource];
        var heatData = playerBD.ResourceBank[heatResource];
        heatData.IncrementQuantityValue(-subtractedHeat);

        // On reload the state change is applied without animation and the callback runs at once.
        if (MonoSingleton<GameManager>.Instance.Game.GameFlow.IsReloadingGame)
        {
            TriggerOnHeatConversionDone(aGameActionEvent.PlayerLocalID);
            if (aCallback != null)
            {
                aCallback();
            }
            return;
        }

        Sequence sequence = DOTween.Sequence();

        // The tray animation plays only when that player's tray is on screen; the tab change
        // always plays.
        if (MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.IsCurrentlyDisplayingPlayer(PlayerID))
        {
            sequence.Append(MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.GetResourceAnimationSequence(
                heatResource, false, heatData.Quantity, -subtractedHeat));
        }

        sequence.Append(
            MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTabs.GetResourceQuantityChangeSequence(PlayerID,
                heatResource, false, -subtractedHeat));

        // Listeners and the callback run only after the animations finish, so the next action does
        // not overlap them.
        sequence.AppendCallback(() =>
        {
            TriggerOnHeatConversionDone(aGameActionEvent.PlayerLocalID);
            if (aCallback != null)
            {
                aCallback();
            }
        });
    }
}
