// Stand-in for DevExpress XtraCharts (Series): a named series of points with its view.
using System;

namespace DevExpress.XtraCharts
{
    public class Series : IDisposable
    {
        private SeriesViewBase view;

        public Series()
        {
            View = new SwiftPlotSeriesView();
        }

        public Series(string name, ViewType viewType)
        {
            Name = name;
            View = new SwiftPlotSeriesView();
        }

        public string Name { get; set; }
        public string LegendText { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public ScaleType ValueScaleType { get; set; } = ScaleType.Numerical;
        public ScaleType ArgumentScaleType { get; set; } = ScaleType.Auto;
        public SeriesPointCollection Points { get; } = new SeriesPointCollection();
        public bool IsDisposed { get; private set; }

        public SeriesViewBase View
        {
            get { return view; }
            set
            {
                view = value;
                if (view != null) view.Owner = this;
            }
        }

        /// <summary>The chart the series was added to.</summary>
        internal ChartControl Chart { get; set; }

        /// <summary>The set scale type, or the one the first point's argument gives.</summary>
        public ScaleType ActualArgumentScaleType
        {
            get
            {
                if (ArgumentScaleType != ScaleType.Auto) return ArgumentScaleType;
                foreach (SeriesPoint point in Points)
                    if (point.Argument != null) return point.ArgumentScaleType;
                return ScaleType.Numerical;
            }
        }

        public void Dispose()
        {
            IsDisposed = true;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
