/*
 * Finds a Resolution in an array or list and returns the first matching index. Returns -1 when the
 * collection is null or nothing matches.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TFM
{
    public static class ResolutionExtension
    {
        private const int INVALID_INDEX = -1;

        public static int IndexOf(this Resolution[] array, Resolution target)
        {
            if (array == null)
            {
                return INVALID_INDEX;
            }
            for (int i = 0; i < array.Length; i++)
            {
                Resolution res = array[i];
                // Resolutions match only when width, height and refresh rate are all equal, e.g.
                // 1920x1080 at 60 Hz does not match 1920x1080 at 144 Hz.
                if (res.width == target.width && res.height == target.height && res.refreshRate == target.refreshRate)
                {
                    return i;
                }
            }
            return INVALID_INDEX;
        }

        public static int IndexOf(this List<Resolution> list, Resolution target)
        {
            if (list == null)
            {
                return INVALID_INDEX;
            }
            for (int i = 0; i < list.Count; i++)
            {
                Resolution res = list[i];
                if (res.width == target.width && res.height == target.height && res.refreshRate == target.refreshRate)
                {
                    return i;
                }
            }
            return INVALID_INDEX;
        }
    }
}
