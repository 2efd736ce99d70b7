// Stand-in for DevExpress XtraCharts (EmptyChartText): the text a chart shows while it has nothing to draw.
namespace DevExpress.XtraCharts
{
    public class EmptyChartText
    {
        public string Text { get; set; } = string.Empty;
    }
}
