// Stand-in for DevExpress XtraCharts (Series): a named series of points with its view.
using System;

namespace DevExpress.XtraCharts
{
    public class Series : IDisposable, System.ComponentModel.ISupportInitialize
    {
        private SeriesViewBase view;

        public Series()
        {
            View = new SwiftPlotSeriesView();
        }

        public Series(string name, ViewType viewType)
        {
            Name = name;
            View = viewType == ViewType.Pie ? new PieSeriesView() : new SwiftPlotSeriesView();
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

        /// <summary>Name of the data source member the points' arguments are read from.</summary>
        public string ArgumentDataMember { get; set; }

        /// <summary>Names of the data source members the points' values are read from, separated by ';'.</summary>
        public string ValueDataMembersSerializable { get; set; }

        /// <summary>Name of the legend the series is listed in.</summary>
        public string LegendName { get; set; }

        /// <summary>Bound data: the members the values and colours are read from, and how point labels show.</summary>
        public System.Collections.Generic.List<string> ValueDataMembers { get; } = new System.Collections.Generic.List<string>();
        public string ColorDataMember { get; set; }
        public PointOptions PointOptions { get; } = new PointOptions();
        public PointOptions LegendPointOptions { get; } = new PointOptions();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Makes the points from the items of a data source: the argument and the first value member of each item
        /// (read by name; items that lack them are left out). A series that names no members keeps its points.
        /// </summary>
        internal void BindTo(System.Collections.IEnumerable items)
        {
            string valueMember = ValueDataMembersSerializable?.Split(';')[0];
            if (string.IsNullOrEmpty(ArgumentDataMember) || string.IsNullOrEmpty(valueMember))
                return;
            Points.Clear();
            if (items == null)
                return;
            foreach (object item in items)
            {
                var properties = System.ComponentModel.TypeDescriptor.GetProperties(item);
                var argument = properties.Find(ArgumentDataMember, false);
                var value = properties.Find(valueMember, false);
                if (argument == null || value == null)
                    continue;
                object number = value.GetValue(item);
                Points.Add(number == null ? new SeriesPoint(argument.GetValue(item)) : new SeriesPoint(argument.GetValue(item), number));
            }
        }
    }
}
