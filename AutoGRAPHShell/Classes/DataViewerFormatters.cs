using System;
using System.Globalization;
using AGInterfaces;
using AGInterfaces.Localization;

namespace AutoGRAPHShell.UI.Classes
{
    /// <summary>
    /// The data viewer's formatters: a value in the format asked for (numbers and dates by the current
    /// culture), a duration as its hours, minutes and seconds.
    /// </summary>
    public class DataViewerFormatters : IDataViewerFormatters
    {
        private readonly CommonFields commonFields;

        private readonly IAddressBaseProvider addressBaseProvider;

        public DataViewerFormatters(CommonFields commonFields, IAddressBaseProvider addressBaseProvider)
        {
            this.commonFields = commonFields;
            this.addressBaseProvider = addressBaseProvider;
        }

        public string BooleanSeparatorKey => "B";

        public string ToCustomString(object value, string format)
        {
            if (value == null)
                return string.Empty;
            if (value is bool flag && format != null && format.StartsWith("{0:" + BooleanSeparatorKey))
            {
                // "{0:B;false text;true text}"
                string[] texts = format.Substring(3 + BooleanSeparatorKey.Length).TrimEnd('}').Split(';');
                if (texts.Length > 2)
                    return flag ? texts[2] : texts[1];
            }
            if (value is TimeSpan span && string.IsNullOrEmpty(format))
                return string.Format(CultureInfo.CurrentCulture, "{0}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds);
            if (value is IFormattable formattable)
                return formattable.ToString(string.IsNullOrEmpty(format) ? null : format, CultureInfo.CurrentCulture);
            return value.ToString();
        }
    }
}
