using System;

namespace AGInterfaces
{
    /// <summary>
    /// One entry of a property's value table: the value and its comment, in force from startDT until
    /// endDT (null: without a bound on that side).
    /// </summary>
    [Serializable]
    public class PropertyTableItem
    {
        public DateTime? startDT;
        public DateTime? endDT;
        public object value;
        public string comment;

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
