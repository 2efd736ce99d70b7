using System;

namespace AGInterfaces
{
    /// <summary>
    /// Item of a drop-down list: the value kept and the text shown.
    /// </summary>
    [Serializable]
    public class LookUpEditItem
    {
        public object Value { get; set; }
        public string Display { get; set; }

        public LookUpEditItem()
        {
        }

        public LookUpEditItem(object value, string display)
        {
            Value = value;
            Display = display;
        }

        public override string ToString()
        {
            return Display;
        }
    }
}
