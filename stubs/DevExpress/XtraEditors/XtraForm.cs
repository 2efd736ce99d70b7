// Stand-in for DevExpress.XtraEditors.XtraForm: a WinForms Form.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        /// <summary>Appearance of the form; a back colour marked for use colours the form.</summary>
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        protected override void OnLoad(System.EventArgs e)
        {
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty)
                BackColor = Appearance.BackColor;
            base.OnLoad(e);
        }
    }
}
