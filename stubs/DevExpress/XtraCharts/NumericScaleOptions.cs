// Stand-in for DevExpress XtraCharts (NumericScaleOptions): grid of a numeric axis.
using System;

namespace DevExpress.XtraCharts
{
    public class NumericScaleOptions
    {
        public NumericGridAlignment GridAlignment { get; set; } = NumericGridAlignment.Ones;
        public double GridSpacing { get; set; } = 1d;
        public double GridOffset { get; set; }

        /// <summary>Length of one grid step in axis units.</summary>
        internal double Step
        {
            get
            {
                double unit;
                switch (GridAlignment)
                {
                    case NumericGridAlignment.Tenths: unit = 0.1; break;
                    case NumericGridAlignment.Hundredths: unit = 0.01; break;
                    case NumericGridAlignment.Tens: unit = 10d; break;
                    case NumericGridAlignment.Hundreds: unit = 100d; break;
                    case NumericGridAlignment.Thousands: unit = 1000d; break;
                    case NumericGridAlignment.Millions: unit = 1e6; break;
                    case NumericGridAlignment.Billions: unit = 1e9; break;
                    default: unit = 1d; break;
                }
                return unit * (GridSpacing > 0 ? GridSpacing : 1d);
            }
        }

        /// <summary>True while the grid spacing follows the axis range.</summary>
        public bool AutoGrid { get; set; } = true;

        public double CustomGridAlignment { get; set; } = 1;
    }
}
