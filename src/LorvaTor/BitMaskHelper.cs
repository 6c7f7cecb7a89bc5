/*
 * Bit-mask utilities over plain ints and over enum values treated as flags. The int methods do the
 * work: HasFlags tests that every requested bit is set, GetBinaryValueAmount counts set bits, and
 * IsSingleFlag and GetMaxFlagInt build on that count to pick out single-bit enum values. The enum
 * extensions turn each enum into its integer and call the int versions. GetUnityDisplayNames lays
 * enum names out so that position i names the flag whose value is 1 << i.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LorvaTor
{
    public static partial class BitMaskHelper
    {
        /// <summary>
        /// Placeholder name that GetUnityDisplayNames puts into slots for bits no enum value names.
        /// </summary>
        public const string UNDEFINED_FLAG_NAME = "<undefined>";

        public static bool HasFlags(int aValue, int aFlagsToCheck)
        {
            // Every bit of aFlagsToCheck must be set; with aFlagsToCheck of zero the result is
            // true.
            return ((aValue & aFlagsToCheck) == aFlagsToCheck);
        }

        public static int GetBinaryValueAmount(int aValue)
        {
            int binaryValueAmount = 0;

            while (aValue != 0)
            {
                // Clears the lowest set bit, so the loop runs once per set bit: 6 (110) becomes 4
                // (100), then 0, giving 2.
                aValue &= aValue - 1;
                ++binaryValueAmount;
            }

            return binaryValueAmount;
        }

        public static bool IsSingleFlag(int aValue)
        {
            // Zero has no set bits and so is not a single flag.
            return GetBinaryValueAmount(aValue) == 1;
        }

        public static int GetMaxFlagInt(Type aEnumType)
        {
            // Enum.GetValues sorts by unsigned value, so scanning from the end finds the largest
            // single-bit value first: for None=0, A=1, B=2, AB=3, C=4 the result is 4. Returns 0
            // when no value is a single bit.
            IList values = Enum.GetValues(aEnumType);
            for (int i = values.Count - 1; i >= 0; --i)
            {
                int intValue = (int)values[i];
                if (IsSingleFlag(intValue))
                    return intValue;
            }
            return 0;
        }

        public static void ForEachValidFlags<TEnum>(int aBitMask, Action<TEnum> aAction)
            where TEnum : struct, IFormattable, IConvertible, IComparable
        {
            Type enumType = typeof(TEnum);
            int max = GetMaxFlagInt(enumType);

            // Walks each power of two up to the largest single-bit value; for a mask of 5 with A=1
            // and C=4 defined, the action gets A and then C. Combined values are never passed, and
            // bits above max are ignored.
            for (int mask = 1; mask <= max; mask <<= 1)
            {
                if (!HasFlags(aBitMask, mask))
                    continue;

                TEnum current = (TEnum)Enum.ToObject(enumType, mask);
                // Bits set in aBitMask that have no enum name are skipped.
                if (Enum.IsDefined(enumType, current))
                    aAction.Invoke(current);
            }
        }

        public static void AddOffsetFlag(ref int aBitMask, int aOffset)
        {
            // C# uses only the low five bits of an int shift count, so an offset of 32 acts like
            // 0.
            aBitMask |= 1 << aOffset;
        }

        public static void RemoveOffsetFlag(ref int aBitMask, int aOffset)
        {
            aBitMask &= ~(1 << aOffset);
        }

        public static bool HasOffsetFlag(int aBitMask, int aOffset)
        {
            int flagToCheck = 1 << aOffset;
            return HasFlags(aBitMask, flagToCheck);
        }

        /// <summary>
        /// Only the single bit at aOffset is tested; lower bits have
        /// no effect on the result.
        /// </summary>
        public static bool HasAnyOffsetFlag(int aBitMask, int aOffset)
        {
            return ((aBitMask & (1 << aOffset)) != 0);
        }
    }

    // ENUM EXTENSIONS
    public static partial class BitMaskHelper
    {
        public static bool HasFlags(this Enum aSelf, Enum aFlagsToCheck)
        {
            // For an int-based enum, GetHashCode returns the underlying integer, which these
            // extensions rely on to reach the int overloads.
            return HasFlags(aSelf.GetHashCode(), aFlagsToCheck.GetHashCode());
        }

        public static bool HasFlags(this Enum aSelf, int aFlagsToCheck)
        {
            return HasFlags(aSelf.GetHashCode(), aFlagsToCheck);
        }

        public static int GetBinaryValueAmount(this Enum aSelf)
        {
            return GetBinaryValueAmount(aSelf.GetHashCode());
        }

        public static bool IsSingleFlag(this Enum aSelf)
        {
            return IsSingleFlag(aSelf.GetHashCode());
        }

        public static bool HasOffsetFlag(this Enum aSelf, Enum aOffset)
        {
            // Here the second enum's integer is used as a bit position, not as a mask.
            return HasOffsetFlag(aSelf.GetHashCode(), aOffset.GetHashCode());
        }

        public static bool HasOffsetFlag(this Enum aSelf, int aOffset)
        {
            return HasOffsetFlag(aSelf.GetHashCode(), aOffset);
        }

        public static bool HasAnyOffsetFlag(this Enum aSelf, Enum aOffset)
        {
            return HasAnyOffsetFlag(aSelf.GetHashCode(), aOffset.GetHashCode());
        }

        public static bool HasAnyOffsetFlag(this Enum aSelf, int aOffset)
        {
            return HasAnyOffsetFlag(aSelf.GetHashCode(), aOffset);
        }
    }

    // DISPLAY HELPER
    public static partial class BitMaskHelper
    {
        public static string[] GetUnityDisplayNames(Type aEnumType)
        {
            IList values = Enum.GetValues(aEnumType);
            List<string> displayNames = new List<string>(values.Count);

            // Running sum of the single flags seen so far; for distinct single flags in ascending
            // order, this sum holds exactly their bits.
            int lastFlag = 0;
            for (int i = 0; i < values.Count; ++i)
            {
                object obj = values[i];
                int value = obj.GetHashCode();

                if (!IsSingleFlag(value))
                    continue;

                lastFlag += value;
                string displayName = Enum.GetName(aEnumType, obj);

                // Pads with the placeholder until the next slot lines up with a set bit: for A=1
                // and C=4 the result is A, <undefined>, C.
                while (!HasOffsetFlag(lastFlag, displayNames.Count))
                    displayNames.Add(UNDEFINED_FLAG_NAME);

                displayNames.Add(displayName);
            }

            return displayNames.ToArray();
        }
    }
}
