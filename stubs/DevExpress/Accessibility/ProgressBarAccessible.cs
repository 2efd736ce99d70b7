// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Windows.Forms;

namespace DevExpress.Accessibility
{
    /// <summary>Accessibility object of a progress bar.</summary>
    public class ProgressBarAccessible : AccessibleObject
    {
    }
}
