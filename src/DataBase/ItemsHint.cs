/*
 * Pairs a hint string with a bool-returning condition, both stored as given and left publicly
 * writable.
 */
using System;

namespace NetworkDesignAutomation.DataBase
{
    public class ItemsHint
    {
        public ItemsHint(string hint, Func<bool> condition) { this.hint = hint; this.condition = condition; }
        public string hint;
        public Func<bool> condition;
    }
}
