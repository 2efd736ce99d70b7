// Stand-in for DevExpress XtraCharts (XYMarkerWidenAnimation): points appear by widening markers; the stand-in draws
// points at once, the settings are kept.
namespace DevExpress.XtraCharts
{
    public class XYMarkerWidenAnimation
    {
        public LinearEasingFunction EasingFunction { get; set; }
    }
}
