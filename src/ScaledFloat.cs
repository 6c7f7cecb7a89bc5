/*
 * Stores a float base value and applies an optional scaling function when it is read. Only
 * BaseValue is serialized by Unity; Scaler is a property, so it must be assigned again after
 * loading. The arithmetic operators combine base values and keep the left operand's scaler. The
 * implicit float conversion returns the scaled Value.
 */
using UnityEngine;
using System;

[Serializable]
public struct ScaledFloat
{
    public float Value
    {
        get
        {
            // With no scaler the raw base value is returned unchanged.
            if (Scaler != null)
                return Scaler(BaseValue);
            else
                return BaseValue;
        }
    }
    [SerializeField]
    float BaseValue;
    /// <summary>
    /// Unity does not serialize auto-properties or delegates, so this is lost on load.
    /// </summary>
    public Func<float, float> Scaler { get; set; }

    public ScaledFloat(Func<float, float> aScaler) : this(0f, aScaler) { }
    public ScaledFloat(float aValue, Func<float, float> aScaler)
    {
        BaseValue = aValue;
        Scaler = aScaler;
    }
    public ScaledFloat(ScaledFloat aOther)
    {
        BaseValue = aOther.BaseValue;
        // The delegate reference is shared, so both copies scale with the same function.
        Scaler = aOther.Scaler;
    }

    /// <summary>
    /// ScaledFloat is a struct, so calling this on a copy leaves the original unchanged.
    /// </summary>
    public void ChangeBaseValue(float aValue)
    {
        BaseValue = aValue;
    }

    public static implicit operator float(ScaledFloat aScaledFloat)
    {
        return aScaledFloat.Value;
    }

    public static ScaledFloat operator +(ScaledFloat aLeftValue, ScaledFloat aRightValue)
    {
        // For example, a base of 2 with scaler x*10 plus a base of 3 with scaler x*100 gives base
        // 5, which reads as 50; the right scaler is dropped.
        return new ScaledFloat(aLeftValue.BaseValue + aRightValue.BaseValue, aLeftValue.Scaler);
    }
    public static ScaledFloat operator -(ScaledFloat aLeftValue, ScaledFloat aRightValue)
    {
        return new ScaledFloat(aLeftValue.BaseValue - aRightValue.BaseValue, aLeftValue.Scaler);
    }
    public static ScaledFloat operator *(ScaledFloat aLeftValue, ScaledFloat aRightValue)
    {
        return new ScaledFloat(aLeftValue.BaseValue * aRightValue.BaseValue, aLeftValue.Scaler);
    }
    public static ScaledFloat operator /(ScaledFloat aLeftValue, ScaledFloat aRightValue)
    {
        // Float division by a zero base gives infinity or NaN rather than throwing.
        return new ScaledFloat(aLeftValue.BaseValue / aRightValue.BaseValue, aLeftValue.Scaler);
    }
}
