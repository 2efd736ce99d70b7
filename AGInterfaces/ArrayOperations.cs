using System;
using System.Globalization;

namespace AGInterfaces
{
    /// <summary>
    /// Operations on the values of device parameters.
    /// </summary>
    public static partial class ArrayOperations
    {
        /// <summary>
        /// A parameter value as a number: numbers as they are, true/false as 1/0, a time span in
        /// seconds, text by its (invariant) number; NaN for what is no number.
        /// </summary>
        public static double convertValueToDouble(object value)
        {
            switch (value)
            {
                case null:
                    return double.NaN;
                case bool b:
                    return b ? 1 : 0;
                case TimeSpan span:
                    return span.TotalSeconds;
                case string text:
                    double parsed;
                    return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed) ? parsed : double.NaN;
                case IConvertible convertible:
                    try
                    {
                        return convertible.ToDouble(CultureInfo.InvariantCulture);
                    }
                    catch (InvalidCastException)
                    {
                        return double.NaN;
                    }
                default:
                    return double.NaN;
            }
        }
    }
}
