// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Windows.Forms;

namespace DevExpress.XtraLayout.Customization
{
    /// <summary>Base of a customization window a layout control shows (see LayoutControl.RegisterUserCustomizationForm).</summary>
    public class UserCustomizationForm : Form
    {
        /// <summary>The layout control that shows this window.</summary>
        public LayoutControl OwnerControl { get; internal set; }
    }
}
