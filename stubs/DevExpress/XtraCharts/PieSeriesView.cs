// Stand-in for DevExpress XtraCharts (PieSeriesView): the view of a pie series (its slices' fill).
using System.ComponentModel;

namespace DevExpress.XtraCharts
{
    public class PieSeriesView : SeriesViewBase, ISupportInitialize
    {
        public RectangleFillStyle FillStyle { get; } = new RectangleFillStyle();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
