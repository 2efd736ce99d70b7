// Stand-in for DevExpress XtraCharts (SeriesCollection): series of a chart.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraCharts
{
    public class SeriesCollection : IEnumerable<Series>
    {
        private readonly List<Series> items = new List<Series>();
        private readonly ChartControl chart;

        internal SeriesCollection(ChartControl chart)
        {
            this.chart = chart;
        }

        public int Count => items.Count;

        public Series this[int index] => items[index];

        public int Add(Series series)
        {
            series.Chart = chart;
            items.Add(series);
            chart?.OnSeriesChanged();
            return items.Count - 1;
        }

        public void AddRange(Series[] series)
        {
            foreach (Series item in series)
            {
                item.Chart = chart;
                items.Add(item);
            }
            chart?.OnSeriesChanged();
        }

        public void Remove(Series series)
        {
            if (items.Remove(series))
            {
                series.Chart = null;
                chart?.OnSeriesChanged();
            }
        }

        public void Clear()
        {
            foreach (Series item in items) item.Chart = null;
            items.Clear();
            chart?.OnSeriesChanged();
        }

        public IEnumerator<Series> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
