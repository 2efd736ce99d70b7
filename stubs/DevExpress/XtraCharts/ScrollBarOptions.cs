// Stand-in for DevExpress XtraCharts (ScrollBarOptions): which scroll bars a pane shows.
namespace DevExpress.XtraCharts
{
    public class ScrollBarOptions
    {
        public bool XAxisScrollBarVisible { get; set; } = true;
        public bool YAxisScrollBarVisible { get; set; } = true;
    }
}
