/*
 * Base login form that checks required input fields and leaves form-specific parts to subclasses
 * through empty virtual hooks. Editors wired to BaseEdit_IsEmpty_Validating get a critical error
 * with str_CantBeEmpty and cancel validation when enabled and empty. IsValid clears manual errors
 * first and then runs ValidateChildren over all child controls. Text changes call
 * UpdateButtonsAvailable so subclasses can toggle buttons, and a key handler lets Ctrl+Alt+Shift+M
 * drop an editor's input mask.
 */
using AGInterfaces;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using ServerProtocol.Structure;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Controls
{
    public partial class LoginFormBase : XtraForm
    {
        [Translatable]
        public string str_CantBeEmpty = "null";
        protected ReplacingItemError Error;
        protected readonly DXErrorProvider DxErrorProvider = new DXErrorProvider();

        public LoginFormBase()
        {
            InitializeComponent();
        }

        // Проверяет не пустой ли TextEdit
        private static bool IsEmpty(BaseEdit edit)
        {
            // Requires EditValue to be a string or null, since the direct cast throws on any other
            // type; a disabled editor never counts as empty.
            return edit.Enabled && string.IsNullOrEmpty((string)edit.EditValue);
        }

        // Проверяет валидацию всех полей
        protected virtual bool IsValid()
        {
            // Manual errors go first so messages from an earlier attempt do not linger;
            // ValidateChildren returns false if any child's Validating handler cancelled.
            ClearManualErrors();
            return ValidateChildren();
        }

        protected virtual void BaseEdit_TextChanged(object sender, EventArgs e)
        {
            UpdateButtonsAvailable();
        }

        // Проверяет, не пустое ли активное поле
        protected virtual void BaseEdit_IsEmpty_Validating(object sender, CancelEventArgs e)
        {
            // Non-editors and disabled editors pass silently; only an enabled editor with an empty
            // value gets flagged.
            if (!(sender is BaseEdit edit) || !edit.Enabled || !IsEmpty(edit))
                return;

            DxErrorProvider.SetError(edit, str_CantBeEmpty, ErrorType.Critical);
            // Cancelling keeps focus in the empty editor and makes ValidateChildren report the
            // form as invalid.
            e.Cancel = true;
        }

        // Отключает маску ввода по сочетанию Ctrl+Alt+Shift+M
        protected virtual void TextEdit_DisableMask_KeyDown(object sender, KeyEventArgs e)
        {
            // Only all three modifiers together with M trigger it; the mask stays off until
            // something sets it again.
            if (e.Control && e.Alt && e.Shift && e.KeyCode == Keys.M)
            {
                var textEdit = sender as TextEdit;
                if (textEdit != null)
                    textEdit.Properties.Mask.MaskType = MaskType.None;
            }
        }

        private void TabPageFocused(object sender, EventArgs e)
        {
            Focus();
        }

        // Добавление сообщения вручную
        protected virtual void LoadErrors(ReplacingItemError error)
        {
        }

        // Очищение всех добавленных вручную сообщений
        protected virtual void ClearManualErrors()
        {
        }

        // Обновление активности кнопок на форме
        protected virtual void UpdateButtonsAvailable()
        {
        }
    }
}
