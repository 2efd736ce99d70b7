/*
 * A base login form whose editors can be checked for emptiness. A validating handler marks each
 * enabled, empty editor with a critical error and cancels validation. IsValid calls
 * ClearManualErrors before ValidateChildren, so the result reflects only the current check. Text
 * changes call UpdateButtonsAvailable, and Ctrl+Alt+Shift+M removes a text editor's mask.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using ServerProtocol.Structure;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Controls
{
    public partial class LoginFormBase : DevExpress.XtraEditors.XtraForm
    {
        [AGInterfaces.Translatable]
        public string str_CantBeEmpty = string.Empty;

        protected ReplacingItemError Error;
        protected readonly DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider DxErrorProvider =
            new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();

        public LoginFormBase()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.ClientSize = new System.Drawing.Size(308, 290);
            this.Name = "LoginFormBase";
            this.Shown += new System.EventHandler(this.LoginFormBase_Shown);

            this.ResumeLayout(false);
        }

        private static bool IsEmpty(DevExpress.XtraEditors.BaseEdit e)
        {
            // A disabled editor never counts as empty; a null EditValue casts to null and counts
            // as empty, while a non-string value makes the cast throw.
            return e.Enabled && string.IsNullOrEmpty((string)e.EditValue);
        }

        protected virtual bool IsValid()
        {
            ClearManualErrors();

            return ValidateChildren();
        }

        protected virtual void BaseEdit_TextChanged(Object sender, EventArgs e)
        {
            UpdateButtonsAvailable();
        }

        protected virtual void BaseEdit_IsEmpty_Validating(Object sender, CancelEventArgs e)
        {
            var edit = sender as DevExpress.XtraEditors.BaseEdit;
            if (edit == null || !edit.Enabled || !IsEmpty(edit))
            {
                return;
            }

            this.DxErrorProvider.SetError(edit, this.str_CantBeEmpty, ErrorType.Critical);
            // Cancelling makes ValidateChildren, and so IsValid, return false.
            e.Cancel = true;
        }

        protected virtual void TextEdit_DisableMask_KeyDown(Object sender, KeyEventArgs e)
        {
            // All three modifiers must be held, so Ctrl+M or Ctrl+Shift+M alone does nothing.
            if (!e.Control || !e.Alt || !e.Shift)
            {
                return;
            }
            if (e.KeyCode != Keys.M)
            {
                return;
            }
            var textEdit = sender as DevExpress.XtraEditors.TextEdit;
            if (textEdit != null)
            {
                // With no mask, the editor accepts free text.
                textEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            }
        }

        private void LoginFormBase_Shown(Object sender, EventArgs e)
        {
            this.Focus();
        }
    }
}
