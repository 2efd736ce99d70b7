// Stand-in for DevExpress XtraCharts (SeriesPointCollection): points of a series, kept in the order added.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraCharts
{
    public class SeriesPointCollection : IEnumerable<SeriesPoint>, IDisposable
    {
        private readonly List<SeriesPoint> points = new List<SeriesPoint>();

        public int Count => points.Count;

        public SeriesPoint this[int index] => points[index];

        public void Add(SeriesPoint point)
        {
            points.Add(point);
        }

        public void AddRange(SeriesPoint[] items)
        {
            points.AddRange(items);
        }

        public int IndexOf(SeriesPoint point)
        {
            return point == null ? -1 : points.IndexOf(point);
        }

        public void Clear()
        {
            points.Clear();
        }

        public void Dispose()
        {
            points.Clear();
        }

        public IEnumerator<SeriesPoint> GetEnumerator()
        {
            return points.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return points.GetEnumerator();
        }
    }
}
