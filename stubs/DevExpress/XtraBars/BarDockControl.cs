// Stand-in for DevExpress.XtraBars.BarDockControl: the strip along one side of a form where bars are docked.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }
    }
}
