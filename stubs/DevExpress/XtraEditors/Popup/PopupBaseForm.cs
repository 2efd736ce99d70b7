// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>Drop-down window of a popup editor (its owner).</summary>
    public class PopupBaseForm : Form
    {
        public PopupBaseForm(PopupBaseEdit ownerEdit)
        {
            OwnerEdit = ownerEdit;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Deactivate += delegate { HidePopupForm(); };
        }

        public PopupBaseEdit OwnerEdit { get; }

        /// <summary>The value the owner takes when the window closes with a result.</summary>
        public virtual object ResultValue => OwnerEdit?.EditValue;

        public virtual void HidePopupForm()
        {
            Hide();
        }
    }
}
