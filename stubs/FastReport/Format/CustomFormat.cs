// Stand-in for FastReport (reporting engine): a .NET format string applied to the value.
using System;

namespace FastReport.Format
{
    public class CustomFormat : FormatBase
    {
        public string Format { get; set; } = "G";

        public override string FormatValue(object value) =>
            value is IFormattable f ? f.ToString(Format, null) : value?.ToString() ?? string.Empty;
    }
}
