// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>Component that gives a form's controls one shared ToolTipController.</summary>
    public class DefaultToolTipController : System.ComponentModel.Component
    {
        public DefaultToolTipController()
        {
        }

        public DefaultToolTipController(System.ComponentModel.IContainer container)
        {
            container?.Add(this);
        }

        public ToolTipController DefaultController { get; } = new ToolTipController();

        /// <summary>Whether the control's hints are shown as HTML text (the stand-in shows plain text); the control's hints come from DefaultController.</summary>
        public void SetAllowHtmlText(Control control, DefaultBoolean value)
        {
            control.MouseHover += delegate { DefaultController.ShowHintFor(control, control.PointToClient(Control.MousePosition)); };
        }
    }
}
