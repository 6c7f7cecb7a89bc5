/*
 * Raises one global parameter by a given number of steps and updates its HUD element. The
 * constructor adds a BonusPlayerAction child for each bonus of that parameter, each given the same
 * increase count. The action is always playable and never needs input. Handling reads the
 * parameter type and step count from the event, not from the fields. It then updates the game data
 * and the HUD, and plays a sound unless animations are skipped. The callback runs synchronously,
 * without waiting for HUD animations.
 */
using System;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using DG.Tweening;
using LorvaTor;
using UnityEngine;
using LorvaTor.Audio;
using TorsaNix.Utils;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;

public class IncreaseGlobalParameterPlayerAction : PlayerAction
{
    private const  int        callOutDuration = 2;
    private readonly EGlobalParameter m_GlobalParameterType;
    
    private readonly int      m_IncreaseTimes  = 1;

    public IncreaseGlobalParameterPlayerAction(int aPlayerID, EGlobalParameter aGlobalParameterType, int aIncreaseTimes = 1) : base(
        aPlayerID)
    {
        m_GlobalParameterType = aGlobalParameterType;
        m_IncreaseTimes       = aIncreaseTimes;
        // Marked optional for its parent actions.
        IsMandatory           = false;
        
        TM_GlobalResourceData globalRessData = MonoSingleton<GameManager>.Instance.DataSet.GetGlobalResourceDataByGlobalParameterType(m_GlobalParameterType);
        // Each bonus gets its own child, each given the same aIncreaseTimes.
        for (var i = 0; i < globalRessData.Bonuses.Count; i++)
        {
            TM_GlobalResourceBonus bonus = globalRessData.Bonuses[i];
            AddChildAction(new BonusPlayerAction(PlayerID, bonus, m_GlobalParameterType, aIncreaseTimes));
        }
    }

    protected override bool EvaluateCanPlayActionSpecific()
    {
        return true;
    }

    public override float EvaluateAIValueSpecific()
    {
        // The AI value comes entirely from the dynamic bonus for this parameter.
        return m_PlayerDynamicValues.GetGlobalParameterBonus(m_GlobalParameterType);
    }

    protected override float EvaluateAICostSpecific()
    {
        return 0f;
    }

    public override GameActionEvent CreateActionEventSpecific()
    {
        // The type and step count written here are what HandleGameActionEvent reads back.
        return new GameActionEvent(PlayerID, MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID, (int) EActionType.IncreaseGlobalParameter)
        {
            GlobalParameterType = (int) m_GlobalParameterType,
            Quantity = m_IncreaseTimes
        };
    }

    public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
    {
        return false;
    }

    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        TM_Game game            = MonoSingleton<GameManager>.Instance.Game;
  
        // 1 - Update Global Param value for globalParam data
        var     type = (EGlobalParameter) aGameActionEvent.GlobalParameterType;
        TM_GlobalParameterData globalParamData = game.GameData.GetGlobalParameterData(type);

        AsmoLogger.Info(nameof(PlayerAction), "Increasing global parameter " + type + " in favor of player " + aGameActionEvent.PlayerLocalID);
        // The step count comes from the event's Quantity, not from m_IncreaseTimes.
        globalParamData.IncreaseValue(aGameActionEvent.Quantity);

        HUD_GlobalParameters      globalParamsHud = game.HUD.GlobalParameters;
        bool isAnimationRewind = game.GameFlow.IsReloadingGame;
        
        // Uses the player of the currently handled event, or the current player when nothing is
        // being handled; the skip setting depends on whether that player is an opponent.
        var playerBehind = game.GameInfo.GetPlayerWithLocalId(game.GetGameActionEventPlayer().CurrentlyHandledAction?.PlayerLocalID ?? game.GameInfo.CurrentPlayerLocalId);
        var shouldSkip   = MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.ShouldSkipAnimation(playerBehind.IsOpponent());
        var skipAnimation = isAnimationRewind || shouldSkip;

        // 2 - Update HUD Global Param
        switch (type)
        {
            case EGlobalParameter.OceanLevel:
                // Each HUD element is set to the value read after the increase; parameter types
                // outside this switch get no HUD update.
                globalParamsHud.OceanTileCounter.SetCounter(game.GameData.OceanLevel.Value, !skipAnimation);
                break;
            case EGlobalParameter.TemperatureLevel:
                globalParamsHud.TemperatureBar.SetLevel(game.GameData.TemperatureLevel.Value, !skipAnimation);
                break;
            case EGlobalParameter.OxygenLevel:
                globalParamsHud.OxygenBar.SetLevel(game.GameData.OxygenLevel.Value, !skipAnimation);
                break;
        }

        AsmoLogger.Info(nameof(PlayerAction), "Increased global parameter " + type + " in favor of player " + aGameActionEvent.PlayerLocalID);
        // The sound plays only when animations are not being skipped.
        if (!isAnimationRewind && !skipAnimation)
        {
            AudioInterface.PlaySound("SFX_INGAME_GPINCREASE");
        }
        

        // Called synchronously, so the next queued event can start while the HUD is still
        // animating.
        if (aCallback != null)
        {
            aCallback();
        }
    }
}
