// Stand-in for DevExpress XtraCharts (GanttDiagram): the diagram of Gantt (range bar) series, an XY diagram here.
namespace DevExpress.XtraCharts
{
    public class GanttDiagram : XYDiagram
    {
    }
}
