/*
 * Generic asset that holds one value of a comparable type in its public Value field; the typed
 * variable classes build on it.
 */
using System;
using UnityEngine;

namespace LorvaTor.Variables
{
    /// <summary>
    /// Only types implementing IComparable can be stored, which is why AnimationSpeedConfig
    /// implements CompareTo.
    /// </summary>
    public class ScriptableVariable<TVariableType> : ScriptableObject, IDrawableScriptableObject where TVariableType : System.IComparable
    {
        public const string ASSET_MENU_ROOT = "ScriptableVariable/";

        public TVariableType        Value;

        /// <summary>
        /// Leaves Value at its type's default.
        /// </summary>
        public ScriptableVariable() {}

        public ScriptableVariable(TVariableType aValue)
        {
            this.Value = aValue;
        }
    }
}
