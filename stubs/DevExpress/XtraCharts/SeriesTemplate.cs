// Stand-in for DevExpress XtraCharts (SeriesBase as the chart's series template): the settings series made from data take.
namespace DevExpress.XtraCharts
{
    public class SeriesTemplate
    {
        public ScaleType ArgumentScaleType { get; set; } = ScaleType.Auto;

        public SeriesViewBase View { get; set; }
    }
}
