// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;

namespace DevExpress.Utils
{
    /// <summary>How a value is shown: a .NET format string applied to numbers or dates.</summary>
    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }

        public string GetDisplayText(object value)
        {
            if (value == null)
                return "";
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && value is IFormattable formattable)
                return formattable.ToString(FormatString, null);
            return value.ToString();
        }
    }
}
