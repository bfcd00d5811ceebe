/*
 * Emptiness checks over sequences that count a null sequence as empty, in a generic and a
 * non-generic form.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CommonClass
{
    public static class ExIEnumerable
    {
        /// <summary>
        /// Nullあるいは0件はTrue
        /// </summary>
        public static bool Null<T>(this IEnumerable<T> list)
        {
            if (list == null) return true;
            return !list.Any();
        }

        /// <summary>
        /// Nullあるいは0件はFalse
        /// </summary>
        public static bool NotNull<T>(this IEnumerable<T> list)
        {
            return !list.Null();
        }

        /// <summary>
        /// Nullあるいは0件はTrue
        /// </summary>
        public static bool Null(this IEnumerable list)
        {
            if (list == null) return true;
            // Only the first item is asked for, so a long or lazy sequence is not read any
            // further.
            return !list.GetEnumerator().MoveNext();
        }
    }
}
