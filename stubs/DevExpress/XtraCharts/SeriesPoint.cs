// Stand-in for DevExpress XtraCharts (SeriesPoint): one point of a series: an argument and its values; a point without values is a break.
using System;

namespace DevExpress.XtraCharts
{
    public class SeriesPoint
    {
        private object argument;

        /// <summary>Values as numbers (dates as ticks).</summary>
        public double[] Values { get; private set; }

        /// <summary>Values as dates; holds at least one slot so callers can keep a time with any point.</summary>
        public DateTime[] DateTimeValues { get; private set; }

        public string ToolTipHint { get; set; }
        public object Tag { get; set; }

        public SeriesPoint(object argument)
        {
            this.argument = argument;
            Values = new double[0];
            DateTimeValues = new DateTime[1];
        }

        public SeriesPoint(object argument, params object[] values)
        {
            this.argument = argument;
            values = values ?? new object[0];
            Values = new double[values.Length];
            DateTimeValues = new DateTime[Math.Max(1, values.Length)];
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] is DateTime)
                {
                    DateTimeValues[i] = (DateTime)values[i];
                    Values[i] = ((DateTime)values[i]).Ticks;
                }
                else
                    Values[i] = Range.ToInternal(values[i]);
            }
        }

        public SeriesPoint(DateTime argument, params double[] values)
        {
            this.argument = argument;
            Values = values != null ? (double[])values.Clone() : new double[0];
            DateTimeValues = new DateTime[Math.Max(1, Values.Length)];
        }

        public SeriesPoint(double argument, params double[] values)
        {
            this.argument = argument;
            Values = values != null ? (double[])values.Clone() : new double[0];
            DateTimeValues = new DateTime[Math.Max(1, Values.Length)];
        }

        public object Argument => argument;

        /// <summary>A point without values is not drawn and breaks the line.</summary>
        public bool IsEmpty => Values.Length == 0;

        public DateTime DateTimeArgument => argument is DateTime ? (DateTime)argument : DateTime.MinValue;

        public double NumericalArgument
        {
            get { return argument is DateTime ? 0d : Range.ToInternal(argument); }
            set { argument = value; }
        }

        internal double ArgumentInternal => Range.ToInternal(argument);

        internal ScaleType ArgumentScaleType => argument is DateTime ? ScaleType.DateTime : ScaleType.Numerical;
    }
}
