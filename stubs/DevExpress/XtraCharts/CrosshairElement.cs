// Stand-in for DevExpress XtraCharts (CrosshairElement): crosshair part of one series point.
using System;

namespace DevExpress.XtraCharts
{
    public class CrosshairElement : CrosshairElementBase
    {
        public Series Series { get; }
        public SeriesPoint SeriesPoint { get; }

        public CrosshairElement(Series series, SeriesPoint point)
        {
            Series = series;
            SeriesPoint = point;
        }

        /// <summary>The element's label in the crosshair (its text is the series name).</summary>
        public CrosshairLabelElement LabelElement => labelElement ?? (labelElement = new CrosshairLabelElement { Text = Series?.Name });

        private CrosshairLabelElement labelElement;
    }
}
