using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NetworkDesignAutomation.CustomControl
{
    /// <summary>
    /// BindingList that a bound grid can sort by clicking a column header, plus the List-like
    /// members the code uses (ForEach, RemoveAll, Sort).
    /// </summary>
    [Serializable]
    public class SortableBindingList<T> : BindingList<T>
    {
        [NonSerialized]
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;
        private bool isSorted;

        public SortableBindingList() { }

        /// <summary>
        /// Wraps the given list, so changes go to that list.
        /// </summary>
        public SortableBindingList(IList<T> list) : base(list) { }

        protected override bool SupportsSortingCore => true;
        protected override bool IsSortedCore => isSorted;
        protected override PropertyDescriptor SortPropertyCore => sortProperty;
        protected override ListSortDirection SortDirectionCore => sortDirection;

        /// <summary>
        /// Sorts by the column's property; values compare as IComparable when they are, otherwise
        /// by their text. Nulls come first in ascending order.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            sortProperty = prop;
            sortDirection = direction;
            int sign = direction == ListSortDirection.Ascending ? 1 : -1;
            SortItems((a, b) => sign * CompareValues(prop.GetValue(a), prop.GetValue(b)));
            isSorted = true;
        }

        protected override void RemoveSortCore()
        {
            isSorted = false;
            sortProperty = null;
        }

        private static int CompareValues(object a, object b)
        {
            if (a == null) return b == null ? 0 : -1;
            if (b == null) return 1;
            if (a is IComparable comparable && a.GetType() == b.GetType()) return comparable.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        /// <summary>
        /// Sorts the underlying items in place, keeping equal items in their order, and tells the
        /// grid to reload once at the end, only when an item moved: a grid committing a cell whose
        /// setter sorts its own list is not reloaded under it.
        /// </summary>
        private void SortItems(Comparison<T> comparison)
        {
            List<T> sorted = Items.OrderBy(c => c, Comparer<T>.Create(comparison)).ToList();
            bool moved = false;
            for (int i = 0; i < sorted.Count; i++)
            {
                moved |= !ReferenceEquals(Items[i], sorted[i]);
                Items[i] = sorted[i];
            }
            if (moved) ResetBindings();
        }

        public void Sort(Comparison<T> comparison)
        {
            SortItems(comparison);
        }

        public void ForEach(Action<T> action)
        {
            foreach (T item in Items.ToList())
            {
                action(item);
            }
        }

        /// <summary>
        /// Removes every item that matches and returns how many were removed. Bound controls get
        /// one reset afterwards instead of an event per item.
        /// </summary>
        public int RemoveAll(Predicate<T> match)
        {
            List<int> targets = Items.Select((item, index) => new { item, index })
                .Where(c => match(c.item)).Select(c => c.index).ToList();
            if (targets.Count == 0) return 0;
            bool raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            for (int i = targets.Count - 1; i >= 0; i--)
            {
                RemoveAt(targets[i]);
            }
            RaiseListChangedEvents = raise;
            ResetBindings();
            return targets.Count;
        }

        /// <summary>
        /// Tells bound controls that every item may have changed.
        /// </summary>
        public void Update()
        {
            ResetBindings();
        }

        /// <summary>
        /// Tells bound controls that this item has changed. An item not in the list is ignored.
        /// </summary>
        public void Update(T item)
        {
            int index = IndexOf(item);
            if (index >= 0) ResetItem(index);
        }

        public bool CheckIsMatchBindLists(SortableBindingList<T> other)
        {
            return COM.CheckIsMatchBindLists(this, other);
        }
    }
}
