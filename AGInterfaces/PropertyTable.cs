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
        /// <summary>The names of a track point's own parameters: its place, the local time and the speed.</summary>
        public const string Longtitude = "Longitude";
        public const string Latitude = "Latitude";
        public const string Altitude = "Altitude";
        public const string BaseLocalTime = "BaseLocalTime";
        public const string Speed = "Speed";

        public PropType type;

        /// <summary>An empty table, as the settings' serializer makes it before reading its entries.</summary>
        public PropertyTable()
        {
        }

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

        public void removeEntry(PropertyTableItem item)
        {
            entries.Remove(item);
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

        /// <summary>The entries as a set ordered by the time they come in force; setting it replaces all entries.</summary>
        public SortedSet<PropertyTableItem> items
        {
            get => new SortedSet<PropertyTableItem>(entries, PropertyTableItem.StartComparer);
            set
            {
                entries.Clear();
                if (value != null)
                    foreach (var item in value)
                        addEntry(item);
            }
        }

        /// <summary>Replaces all entries with the given ones.</summary>
        public void setEntries(IEnumerable<PropertyTableItem> items)
        {
            entries.Clear();
            foreach (var item in items)
                addEntry(item);
        }

        public void removeAllEntries()
        {
            entries.Clear();
        }

        /// <summary>Index of the entry in force at the time, else of the last one that started before it; 0 when none did.</summary>
        public int GetNearestEntryIndex(DateTime time)
        {
            int index = entries.FindLastIndex(e => InForce(e, time));
            if (index < 0)
                index = entries.FindLastIndex(e => Start(e) <= time);
            return index < 0 ? 0 : index;
        }

        /// <summary>Value of the last entry (the latest to come in force); null for an empty table.</summary>
        public object GetLastValue()
        {
            return entries.LastOrDefault()?.value;
        }

        /// <summary>Start of the first entry (null when unbounded or the table is empty).</summary>
        public DateTime? GetDateTimeFrom()
        {
            return entries.FirstOrDefault()?.startDT;
        }

        /// <summary>End of the last entry (null when unbounded or the table is empty).</summary>
        public DateTime? GetDateTimeTo()
        {
            return entries.LastOrDefault()?.endDT;
        }

        /// <summary>Texts of the current and the last value, kept for display.</summary>
        [NonSerialized]
        public string CurrValue;

        [NonSerialized]
        public string LastValue;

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
