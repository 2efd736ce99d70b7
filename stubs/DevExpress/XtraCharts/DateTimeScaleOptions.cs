// Stand-in for DevExpress XtraCharts (DateTimeScaleOptions): grid of a date-time axis.
using System;

namespace DevExpress.XtraCharts
{
    public class DateTimeScaleOptions
    {
        public bool AutoGrid { get; set; } = true;
        public DateTimeGridAlignment GridAlignment { get; set; } = DateTimeGridAlignment.Day;
        public double GridSpacing { get; set; } = 1d;
        public double GridOffset { get; set; }

        /// <summary>Length of one grid step in ticks.</summary>
        internal double StepTicks
        {
            get
            {
                double unit;
                switch (GridAlignment)
                {
                    case DateTimeGridAlignment.Millisecond: unit = TimeSpan.TicksPerMillisecond; break;
                    case DateTimeGridAlignment.Second: unit = TimeSpan.TicksPerSecond; break;
                    case DateTimeGridAlignment.Minute: unit = TimeSpan.TicksPerMinute; break;
                    case DateTimeGridAlignment.Hour: unit = TimeSpan.TicksPerHour; break;
                    case DateTimeGridAlignment.Day: unit = TimeSpan.TicksPerDay; break;
                    case DateTimeGridAlignment.Week: unit = TimeSpan.TicksPerDay * 7d; break;
                    case DateTimeGridAlignment.Month: unit = TimeSpan.TicksPerDay * 30d; break;
                    case DateTimeGridAlignment.Quarter: unit = TimeSpan.TicksPerDay * 91d; break;
                    default: unit = TimeSpan.TicksPerDay * 365d; break;
                }
                return unit * (GridSpacing > 0 ? GridSpacing : 1d);
            }
        }

        /// <summary>How points that fall into one measure unit are joined (None: every point is kept).</summary>
        public AggregateFunction AggregateFunction { get; set; } = AggregateFunction.Average;

        /// <summary>The unit the arguments are measured in.</summary>
        public DateTimeMeasureUnit MeasureUnit { get; set; } = DateTimeMeasureUnit.Day;
    }
}
