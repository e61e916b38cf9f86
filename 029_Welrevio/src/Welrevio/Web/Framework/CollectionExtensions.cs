/*
 * Copies a list, so a cached list can be walked while entries are removed from the original.
 */
using System.Collections.Generic;

namespace Welrevio.Web.Framework
{
    public static class CollectionExtensions
    {
        public static List<T> DeepClone<T>(this List<T> list) where T : struct
        {
            return list == null ? null : new List<T>(list);
        }
    }
}
