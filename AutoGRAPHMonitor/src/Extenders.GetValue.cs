using System;
using System.Globalization;
using AGInterfaces;

namespace AutoGRAPHMonitor
{
    public static partial class Extenders
    {
        /// <summary>
        /// A parameter's value as it is shown: a parameter with statuses by the status the value falls in (snapshot: the
        /// value is a status index), an element's ID with that ID, any other value in the parameter's format and unit.
        /// No value gives Empty.
        /// </summary>
        public static GetValueResult GetValue(this DevPrmInfo s, object value, GetValueHelpers helpers, bool snapshot)
        {
            if (value == null)
                return GetValueResult.Empty;

            if (value is Guid id)
                return new GetValueResult(id.ToString()) { ID = id };

            var formatters = helpers?.DataViewerFormatters;
            if (s.hasStatuses && (value is IConvertible) && !(value is string))
                return s.ToValueResult(Convert.ToInt64(value, CultureInfo.InvariantCulture), snapshot, formatters);

            string caption = formatters != null ? formatters.ToCustomString(value, s.format) : Convert.ToString(value, CultureInfo.InvariantCulture);
            return new GetValueResult(caption + (string.IsNullOrEmpty(s.unit) ? "" : $" {s.unit}"));
        }
    }
}
