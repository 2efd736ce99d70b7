// Stand-in for DevExpress document docking (DevExpress WinForms suite): an entry the code adds to a document's context menu.
using DevExpress.Utils.Menu;

namespace DevExpress.XtraBars.Docking2010.Customization
{
    public class CommandMenuItem : DXMenuItem
    {
        public CommandMenuItem(string caption)
            : base(caption)
        {
        }
    }
}
