using System;
using System.Collections.Generic;

namespace AGInterfaces
{
    /// <summary>
    /// One entry of a property's value table: the value and its comment, in force from startDT until
    /// endDT (null: without a bound on that side).
    /// </summary>
    [Serializable]
    public class PropertyTableItem : IComparable<PropertyTableItem>
    {
        public DateTime? startDT;
        public DateTime? endDT;
        public object value;
        public string comment;

        /// <summary>Orders entries by the time they come in force (unbounded first), then by end.</summary>
        public int CompareTo(PropertyTableItem other)
        {
            return StartComparer.Compare(this, other);
        }

        public static readonly IComparer<PropertyTableItem> StartComparer = Comparer<PropertyTableItem>.Create((a, b) =>
        {
            int result = Nullable.Compare(a?.startDT, b?.startDT);
            return result != 0 ? result : Nullable.Compare(a?.endDT, b?.endDT);
        });

        public PropertyTableItem()
        {
        }

        public PropertyTableItem(DateTime? startDT, DateTime? endDT, object value)
        {
            this.startDT = startDT;
            this.endDT = endDT;
            this.value = value;
        }
    }
}
