// Stand-in for DevExpress.XtraEditors.PopupBaseEdit: a button editor that drops a window down below itself.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PopupBaseEdit : ButtonEdit
    {
        private Form popupForm;

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemPopupBase();
        }

        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;

        public event EventHandler Popup;

        /// <summary>Raised after the drop-down window has closed.</summary>
        public event ClosedEventHandler Closed;

        protected Form PopupForm
        {
            get
            {
                if (popupForm == null || popupForm.IsDisposed)
                {
                    popupForm = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Size = new Size(Math.Max(Width, 150), 160) };
                    popupForm.Deactivate += delegate { popupForm.Hide(); };
                    popupForm.VisibleChanged += delegate
                    {
                        if (popupForm.Visible)
                            return;
                        if (popupForm.ContainsFocus) // the focus the drop-down took goes back to the editor
                            Focus();
                        Closed?.Invoke(this, new ClosedEventArgs(PopupCloseMode.Normal));
                    };
                    FillPopup(popupForm);
                }
                return popupForm;
            }
        }

        /// <summary>Puts the drop-down content into the popup window.</summary>
        protected virtual void FillPopup(Form form) { }

        protected override void OnClickButton(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown)
                ShowPopup();
            else
                base.OnClickButton(button);
        }

        public virtual void ShowPopup()
        {
            if (Properties.ReadOnly && Properties.AllowDropDownWhenReadOnly != DevExpress.Utils.DefaultBoolean.True)
                return;
            var form = PopupForm;
            form.Location = PointToScreen(new Point(0, Height));
            form.Show();
            Popup?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>True while the drop-down window is shown.</summary>
        /// <summary>The editor's value is taken again from the text it shows.</summary>
        public void RefreshEditValue()
        {
            SetEditValueCore(ParseText(TextBox.Text));
        }

        public bool IsPopupOpen => popupForm != null && !popupForm.IsDisposed && popupForm.Visible;

        public void ClosePopup()
        {
            popupForm?.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                popupForm?.Dispose();
            base.Dispose(disposing);
        }
    }
}
