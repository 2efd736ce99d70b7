using System;
using System.Globalization;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// A setting of the designer wizards given either as a value of its own (number, flag or text) or
    /// as the name of a property of the properties registry (reestr) that holds the value.
    /// </summary>
    [Serializable]
    public class ValueOrReestrParam
    {
        public ValueType value;

        public string valueStr;

        public bool IsReestrUsed { get; set; }

        public bool IsStringValue { get; set; }

        public string ParamName { get; set; }

        public ValueOrReestrParam()
        {
        }

        public ValueOrReestrParam(ValueOrReestrParam other)
        {
            if (other == null)
                return;
            value = other.value;
            valueStr = other.valueStr;
            IsReestrUsed = other.IsReestrUsed;
            IsStringValue = other.IsStringValue;
            ParamName = other.ParamName;
        }

        /// <summary>
        /// What the editor shows: the registry property's name, else the text or the value.
        /// </summary>
        public override string ToString()
        {
            if (IsReestrUsed)
                return ParamName ?? string.Empty;
            if (IsStringValue)
                return valueStr ?? string.Empty;
            return value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }
}
