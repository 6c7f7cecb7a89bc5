/*
 * Attribute for fields that carries the element type the Inspector uses when drawing a
 * ScriptableObject's fields. The type is kept only when it derives from ScriptableObject.
 */
using System;
using UnityEngine;

namespace LorvaTor
{
    /// <summary>
    /// Draws the <b><c>ScriptableObject</c></b>'s fields in the Inspector.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Field, Inherited = true)]
    public sealed class DrawScriptableObjectAttribute : PropertyAttribute
    {
        public Type ElementType
        {
            get;
            private set;
        }

        #region Unity functions

        public DrawScriptableObjectAttribute(System.Type aElementType)
        {
            // Any other type leaves ElementType null.
            if (aElementType.IsSubclassOf(typeof(ScriptableObject)))
            {
                ElementType = aElementType;
            }
        }
        #endregion
    }


}
