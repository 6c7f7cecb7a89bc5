/*
 * Tracks one global parameter (ocean, oxygen or temperature) as a value between a minimum and a
 * maximum, moved in steps of IncreaseMultiplier. IncreaseValue turns a step count into a clamped
 * value and passes it to SetValue. SetValue stores the value, shows the end-game callout when the
 * whole game is fully terraformed, and raises the static OnGlobalParameterChanged event with the
 * size of the change.
 */
using System;
using LorvaTor;
using LorvaTor.Localization;
using UnityEngine;

public class TM_GlobalParameterData : BaseData
{
    public EGlobalParameter    GlobalParameterType;

    public int                 Value { get; private set; }
    public int                 MinValue { get; private set; }
    public int                 MaxValue { get; private set; }
    public int                 IncreaseMultiplier { get; private set; }

    public int                 PlayerIncreasedLastPoint = -1;

    /// <summary>
    /// Static, so one subscription hears every instance. The int argument is the new value minus
    /// the old one.
    /// </summary>
    public static event System.Action<int, TM_GlobalParameterData>   OnGlobalParameterChanged;
    
    public TM_GlobalParameterData(EGlobalParameter aGlobalParamType)
    {
        GlobalParameterType = aGlobalParamType;
    }

    public TM_GlobalParameterData(EGlobalParameter aGlobalParamType, TM_GlobalResourceData aData)
    {
        GlobalParameterType = aGlobalParamType;

        Value               = aData.InitialAmount;
        MinValue            = aData.MinValue;
        MaxValue            = aData.MaxValue;
        IncreaseMultiplier  = aData.IncreaseMultiplier;
    }

    protected override BaseData Copy()
    {
        return new TM_GlobalParameterData(GlobalParameterType)
        {
            Value               = this.Value,
            MinValue            = this.MinValue,
            MaxValue            = this.MaxValue,
            IncreaseMultiplier  = this.IncreaseMultiplier,
            GlobalParameterType = this.GlobalParameterType
        };
    }

    ///////////////////////////////////////////////////////////////////////////////

    public bool HasReachedMaxValue()
    {
        return Value >= MaxValue;
    }

    public int GetMaxNumberOfIncreases()
    {
        // Integer division counts whole steps, and IncreaseMultiplier must not be zero. A range of
        // -30 to 8 with a multiplier of 2 gives 19.
        return Mathf.Abs(MaxValue - MinValue) / IncreaseMultiplier;
    }

    public int GetNumberOfIncreases()
    {
        return Mathf.Abs(Value - MinValue) / IncreaseMultiplier;
    }

    public void IncreaseValue(int aIncreaseValue)
    {
        if (HasReachedMaxValue() == false)
        {
            // Steps are scaled by IncreaseMultiplier and clamped into the range. With a multiplier
            // of 2, a value of 6 and a max of 8, three steps would reach 12 but stop at 8. Once at
            // max, the call does nothing.
            SetValue(Mathf.Min(MaxValue, Mathf.Max(MinValue, Value + aIncreaseValue * IncreaseMultiplier)));
        }
    }

    public void SetValue(int aValue, bool aNotify = true)
    {
        int previous = Value;
        // Assigned before the terraforming check so that the check sees the new value. SetValue
        // itself does not clamp.
        Value = aValue;

        // The callout appears for any real change while all three parameters are at max, even when
        // aNotify is false.
        if (LorvaTor.MonoSingleton<GameManager>.Instance.Game.GameData.IsFullyTerraformed() && Value - previous != 0)
        {
            float duration = ApplicationManager.FeedbackDurationScaler(2);
            LorvaTor.MonoSingleton<GameManager>.Instance.Game.HUD.Callout.Show(LocalizationInterface.GetLocalizedText("EndGame/CalloutImmediate"), true, duration);
        }
        
        if (OnGlobalParameterChanged != null && previous != Value && aNotify)
        {
            OnGlobalParameterChanged(Value - previous, this);
        }
    }
};
