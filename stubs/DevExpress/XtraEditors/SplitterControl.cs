// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>A bar the user drags to resize the control docked beside it.</summary>
    public class SplitterControl : Splitter
    {
    }
}
