// Stand-in for DevExpress (StandaloneBarDockControl): a dock control placed anywhere on a form; bars with
// DockStyle Standalone that name it are shown in it.
namespace DevExpress.XtraBars
{
    public class StandaloneBarDockControl : BarDockControl
    {
        public StandaloneBarDockControl()
        {
            Height = 28;
        }
    }
}
