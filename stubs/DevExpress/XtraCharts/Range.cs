// Stand-in for DevExpress XtraCharts (Range): an axis range; unset bounds follow the data of the series on the axis.
using System;

namespace DevExpress.XtraCharts
{
    public class Range
    {
        private object min;
        private object max;
        private bool isSet;

        /// <summary>Bounds taken from the data when none were set.</summary>
        internal Func<Tuple<object, object>> AutoBounds;

        public bool AutoSideMargins { get; set; } = true;
        public double SideMarginsValue { get; set; }
        public bool AlwaysShowZeroLevel { get; set; }

        /// <summary>True while the bounds follow the data.</summary>
        public bool Auto
        {
            get { return !isSet; }
            set { if (value) isSet = false; }
        }

        public object MinValue
        {
            get { return isSet ? min : AutoBounds?.Invoke()?.Item1; }
            set { SetMinMaxValues(value, MaxValue); }
        }

        public object MaxValue
        {
            get { return isSet ? max : AutoBounds?.Invoke()?.Item2; }
            set { SetMinMaxValues(MinValue, value); }
        }

        public double MinValueInternal => ToInternal(MinValue);
        public double MaxValueInternal => ToInternal(MaxValue);

        public void SetMinMaxValues(object minValue, object maxValue)
        {
            min = minValue;
            max = maxValue;
            isSet = true;
        }

        /// <summary>Number the chart computes with: ticks for dates, the value itself for numbers.</summary>
        internal static double ToInternal(object value)
        {
            if (value == null) return double.NaN;
            if (value is DateTime) return ((DateTime)value).Ticks;
            if (value is TimeSpan) return ((TimeSpan)value).Ticks;
            try { return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture); }
            catch (FormatException) { return double.NaN; }
            catch (InvalidCastException) { return double.NaN; }
        }

        internal static object FromInternal(double value, ScaleType scaleType)
        {
            if (scaleType == ScaleType.DateTime)
            {
                long ticks = double.IsNaN(value) ? 0L : (long)Math.Max(DateTime.MinValue.Ticks, Math.Min(DateTime.MaxValue.Ticks, value));
                return new DateTime(ticks);
            }
            return value;
        }

        /// <summary>The upper bound as text (a date or a number, invariant culture); text that is neither leaves the bound as it is.</summary>
        public string MaxValueSerializable
        {
            get { return Serialize(MaxValue); }
            set { object parsed = Parse(value); if (parsed != null) MaxValue = parsed; }
        }

        /// <summary>The lower bound as text (a date or a number, invariant culture); text that is neither leaves the bound as it is.</summary>
        public string MinValueSerializable
        {
            get { return Serialize(MinValue); }
            set { object parsed = Parse(value); if (parsed != null) MinValue = parsed; }
        }

        private static string Serialize(object value)
        {
            return value is IFormattable formattable ? formattable.ToString(null, System.Globalization.CultureInfo.InvariantCulture) : value?.ToString();
        }

        private static object Parse(string text)
        {
            if (string.IsNullOrEmpty(text)) return null;
            if (double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double number)) return number;
            if (DateTime.TryParse(text, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime date)) return date;
            return null;
        }
    }
}
