using System;
using System.Collections.Generic;
using System.Linq;

namespace AGInterfaces
{
    /// <summary>
    /// Property whose value changes over time: a table of entries of one property type.
    /// </summary>
    [Serializable]
    public class PropertyTable
    {
        public PropType type;

        public PropertyTable(PropType type)
        {
            this.type = type;
        }

        private readonly List<PropertyTableItem> entries = new List<PropertyTableItem>();

        /// <summary>The entries, ordered by the time they come in force (unbounded first).</summary>
        public PropertyTableItem[] Entries => entries.ToArray();

        public void addEntry(PropertyTableItem item)
        {
            int index = entries.FindLastIndex(e => Start(e) <= Start(item)) + 1;
            entries.Insert(index, item);
        }

        private static DateTime Start(PropertyTableItem item)
        {
            return item.startDT ?? DateTime.MinValue;
        }

        private static bool InForce(PropertyTableItem item, DateTime time)
        {
            return (item.startDT == null || item.startDT <= time) && (item.endDT == null || time < item.endDT);
        }

        /// <summary>Value of the entry in force now; null when no entry is.</summary>
        public object GetCurrentValue()
        {
            var now = DateTime.Now;
            return entries.LastOrDefault(e => InForce(e, now))?.value;
        }

        /// <summary>The entry in force now, else the last one that ended before now; null when neither exists.</summary>
        public PropertyTableItem GetPrevOrCurrentEntry()
        {
            var now = DateTime.Now;
            return entries.LastOrDefault(e => InForce(e, now))
                ?? entries.Where(e => e.endDT != null && e.endDT <= now).OrderBy(e => e.endDT).LastOrDefault();
        }

        /// <summary>A copy of the table with copies of its entries.</summary>
        public object Clone()
        {
            var copy = new PropertyTable(type);
            foreach (var entry in entries)
                copy.entries.Add(new PropertyTableItem(entry.startDT, entry.endDT, entry.value) { comment = entry.comment });
            return copy;
        }
    }
}
