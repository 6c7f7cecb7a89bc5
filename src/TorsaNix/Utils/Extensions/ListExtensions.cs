using System.Collections.Generic;

namespace TorsaNix.Utils.Extensions
{
    public static class ListExtensions
    {
        /// <summary>
        /// Takes the first element out of the list and returns it; throws on an empty list.
        /// </summary>
        public static T RemoveFirst<T>(this List<T> list)
        {
            T first = list[0];
            list.RemoveAt(0);
            return first;
        }
    }
}
