// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>Drop-down window of a gallery editor; it holds one PopupGalleryEditControl.</summary>
    public class PopupGalleryForm : Form
    {
        public PopupGalleryForm(BaseGallery gallery)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Controls.Add(new PopupGalleryEditControl(gallery) { Dock = DockStyle.Fill });
            Deactivate += delegate { Hide(); };
        }
    }
}
