using System.Collections;

namespace CommonClass
{
    public static class ExILst
    {
        /// <summary>
        /// Nullあるいは0件はTrue
        /// Not an extension method: beside ExIEnumerable.Null it would make list.Null() on a
        /// List&lt;T&gt; ambiguous.
        /// </summary>
        public static bool Null(IList list)
        {
            if (list == null) return true;
            return list.Count == 0;
        }
    }
}
