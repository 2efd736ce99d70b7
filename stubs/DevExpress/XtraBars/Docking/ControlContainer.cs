// Stand-in for DevExpress docking (DevExpress WinForms suite): panels docked to the sides of a form over Windows Forms.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>The client area of a dock panel: the panel's content goes here.</summary>
    public class ControlContainer : Panel
    {
    }
}
