/*
 * Extension tests that treat a null HashSet and an empty one alike: Null returns true for either,
 * and NotNull is its exact negation.
 */
using System.Collections.Generic;

namespace NetworkDesignAutomation.Extensions
{
    public static class ExHashSet
    {
        /// <summary>
        /// HashSetの拡張メソッドクラス
        /// </summary>
        public static bool Null<T>(this HashSet<T> hash)
        {
            if (hash == null) return true;
            if (hash.Count == 0) return true;
            return false;
        }

        /// <summary>
        /// HashSetの拡張メソッドクラス
        /// </summary>
        public static bool NotNull<T>(this HashSet<T> hash)
        {
            return !(hash.Null());
        }
    }
}
