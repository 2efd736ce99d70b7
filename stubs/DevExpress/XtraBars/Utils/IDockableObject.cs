// Stand-in for DevExpress.XtraBars.Utils.IDockableObject: a bar that can be docked, and the control it is shown in.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Utils
{
    public interface IDockableObject
    {
        Control BarControl { get; }
    }
}
