// Stand-in for DevExpress XtraCharts (MarkerOptions): the markers drawn at a series' points.
namespace DevExpress.XtraCharts
{
    public class MarkerOptions
    {
        public int Size { get; set; } = 8;

        public System.Drawing.Color Color { get; set; }
    }
}
