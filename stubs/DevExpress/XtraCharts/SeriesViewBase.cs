// Stand-in for DevExpress XtraCharts (SeriesViewBase): base of series views.
using System;

namespace DevExpress.XtraCharts
{
    public abstract class SeriesViewBase
    {
        /// <summary>The series the view draws.</summary>
        internal Series Owner { get; set; }
    }
}
