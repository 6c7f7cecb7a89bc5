using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Lazily computed value. As a struct it is copied on assignment, so a copy's cached value does not
/// follow the original.
/// </summary>
public struct CachedValue<TValue>
{
    #region Public_Properties

    /// <summary>
    /// Gets whether the value is set.
    /// </summary>
    public bool IsSet { get; private set; }
    /// <summary>
    /// Gets the cached value.
    /// </summary>
    public TValue Value { get; private set; }

    #endregion

    #region Private_Fields

    /// <summary>
    /// Method used to set the value, when required.
    /// </summary>
    private Func<TValue> m_ValueSetter;

    #endregion

    #region Constructors

    /// <summary>
    /// Create a new instanc eof a cached value.
    /// </summary>
    /// <param name="aValueSetter">Method used to set the value, when required.</param>
    public CachedValue(Func<TValue> aValueSetter)
    {
        m_ValueSetter = aValueSetter;

        IsSet = false;
        Value = default(TValue);
    }

    /// <summary>
    /// Create a new instanc eof a cached value, as a copy of another cached value.
    /// </summary>
    /// <param name="aCachedValue">Copied cached value.</param>
    public CachedValue(CachedValue<TValue> aCachedValue)
    {
        m_ValueSetter = aCachedValue.m_ValueSetter;

        IsSet = aCachedValue.IsSet;
        Value = aCachedValue.Value;
    }

    #endregion

    #region Public_Methods

    /// <summary>
    /// Set the cached value, if not yet set and a value setter exist.
    /// </summary>
    public void SetValue()
    {
        // With no setter, the value stays unset and GetSetValue returns the default.
        if (IsSet || null == m_ValueSetter)
            return;

        // The setter runs at most once until Reset; a throwing setter leaves IsSet false.
        Value = m_ValueSetter();
        IsSet = true;
    }

    /// <summary>
    /// Set the value from the setter, and returns the cached value.
    /// </summary>
    /// <returns>The cached value.</returns>
    public TValue GetSetValue()
    {
        if (!IsSet)
            SetValue();

        return Value;
    }

    /// <summary>
    /// Set the value, without calling the setter.
    /// </summary>
    /// <param name="aValue">Value to set.</param>
    public void ForceSetValue(TValue aValue)
    {
        Value = aValue;
        IsSet = true;
    }

    /// <summary>
    /// Reset the cached value.
    /// </summary>
    public void Reset()
    {
        // The setter is kept, so the next GetSetValue computes the value again.
        IsSet = false;
        Value = default(TValue);
    }

    /// <summary>
    /// Assign given cached value as a copy.
    /// </summary>
    /// <param name="aCachedValue">Copied cached value.</param>
    public void Copy(CachedValue<TValue> aCachedValue)
    {
        m_ValueSetter = aCachedValue.m_ValueSetter;

        IsSet = aCachedValue.IsSet;
        Value = aCachedValue.Value;
    }

    #endregion

    /// <summary>
    /// Returns the stored value without calling the setter: an unset cache converts to the default.
    /// </summary>
    static public implicit operator TValue(CachedValue<TValue> aCachedValue)
    {
        return aCachedValue.Value;
    }
}
