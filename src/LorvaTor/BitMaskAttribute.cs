using System;
using UnityEngine;

namespace LorvaTor
{
    /// <summary>
    /// Displays as a bit mask field in the Unity editor
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class BitMaskAttribute : PropertyAttribute
    {
        private Type m_EnumType;

        /// <summary>
        /// Defines the bitmask's enumeration type whose labels are used in the editor.
        /// </summary>
        public Type EnumType
        {
            get
            {
                return m_EnumType;
            }
            set
            {
                // A non-enum type is ignored and the previous value kept; a null value throws.
                if (!value.IsEnum)
                {
                    return;
                }

                m_EnumType = value;
            }
        }

        /// <summary>
        /// Leaves EnumType null until a type is assigned.
        /// </summary>
        public BitMaskAttribute()
        {
        }


        public BitMaskAttribute(Type aEnumType)
        {
            EnumType = aEnumType;
        }
    }
}
