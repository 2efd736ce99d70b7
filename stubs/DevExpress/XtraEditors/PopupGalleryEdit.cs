// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Editor whose drop-down is a gallery of pictures. Its value is the value of the picked item;
    /// checking an item in the gallery closes the drop-down. The shown text goes through
    /// Properties.CustomDisplayText.
    /// </summary>
    public class PopupGalleryEdit : PopupBaseEdit
    {
        private PopupGalleryForm popupForm;

        public PopupGalleryEdit()
        {
            Properties.Gallery.ItemCheckedChanged += (s, e) =>
            {
                if (e.Item.Checked)
                    ClosePopup();
            };
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemPopupGalleryEdit();
        }

        public new RepositoryItemPopupGalleryEdit Properties => (RepositoryItemPopupGalleryEdit)base.Properties;

        public new event EventHandler Popup;

        /// <summary>The drop-down window (made when first asked for).</summary>
        public Form GetPopupEditForm()
        {
            if (popupForm == null || popupForm.IsDisposed)
                popupForm = new PopupGalleryForm(Properties.Gallery);
            return popupForm;
        }

        public override void ShowPopup()
        {
            if (Properties.ReadOnly || !Properties.RaiseQueryPopUp(this))
                return;
            var form = GetPopupEditForm();
            var min = Properties.PopupFormMinSize;
            form.Size = new Size(Math.Max(Math.Max(Width, 150), min.Width), Math.Max(200, min.Height));
            form.Location = PointToScreen(new Point(0, Height));
            form.Show();
            Popup?.Invoke(this, EventArgs.Empty);
        }

        public new void ClosePopup()
        {
            popupForm?.Hide();
        }

        protected override string GetDisplayText()
        {
            return Properties.RaiseCustomDisplayText(this, EditValue, base.GetDisplayText());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                popupForm?.Dispose();
            base.Dispose(disposing);
        }
    }
}
