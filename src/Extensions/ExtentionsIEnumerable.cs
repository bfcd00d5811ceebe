/*
 * Extension helpers for sequences: run an action on each item, copy strings into a WinForms
 * autocomplete collection, and drop items from the end.
 */
namespace NetworkDesignAutomation.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    public static class ExtentionsIEnumerable
    {
        /// <summary>
        /// Runs eagerly, calling the action once per item in order.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> list, Action<T> action)
        {
            foreach (var item in list)
            {
                action(item);
            }
        }

        public static AutoCompleteStringCollection ToAutoCompleteSource(this IEnumerable<string> list)
        {
            var ret = new AutoCompleteStringCollection();
            foreach (var item in list)
            {
                ret.Add(item);
            }
            return ret;
        }


        /// <summary>
        /// Removes items from the end, not the start. With 5 items and a count of 2, the first 3
        /// are returned.
        /// </summary>
        public static IEnumerable<T> Drop<T>(this IEnumerable<T> list, int count)
        {
            // A null sequence returns null instead of throwing.
            if ( list == null) 
            {
                return null;
            }

            // The sequence is enumerated here and again by Take.
            var taken = list.Count() - count;

            // Dropping as many items as exist, or more, gives an empty sequence.
            if ( taken <= 0 ) 
            {
                return Enumerable.Empty<T>();
            }

            return list.Take(taken);
        }
    }
}
