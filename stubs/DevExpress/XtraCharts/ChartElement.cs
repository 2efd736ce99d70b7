// Stand-in for DevExpress XtraCharts (ChartElement): base of chart elements; disposing lets go of what it holds.
using System;

namespace DevExpress.XtraCharts
{
    public abstract class ChartElement : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }
}
