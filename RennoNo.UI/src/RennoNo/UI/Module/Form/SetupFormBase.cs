/*
 * Provides a base DevExpress setup dialog with shared empty-field validation, button refresh and
 * view-settings hooks for derived forms. When visibility changes it fetches ViewSettings from
 * ShellProvider and passes its SetupWindowsSettings to RestoreViewSettings. On closing, the same
 * lookup feeds the SaveViewSettings overload. IsValid clears manual errors, then runs
 * ValidateChildren, which fires Validating handlers such as the empty check. The virtual hooks are
 * empty here and are meant to be overridden.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ServerProtocol.Structure;
using RennoNo.Module.Settings;
using AGInterfaces;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using NLog;

namespace RennoNo.UI.Module.Form
{
    public partial class SetupFormBase : XtraForm
    {
        [Translatable]
        public string str_Apply = "AUTA_0_ApplyChanges";
        /// <summary>
        /// Set only by the second constructor; the parameterless one leaves the enum's default
        /// value.
        /// </summary>
        protected AddButtonType AddButtonType;

        [Translatable]
        public string str_Ok = "BTTN_OK";
        protected ReplacingItemError Error;

        [Translatable]
        public string str_CantBeEmpty = "VALI_NULL_MANY";
        /// <summary>
        /// Shared by the empty check and derived forms, so the handler only clears an error whose
        /// text equals str_CantBeEmpty.
        /// </summary>
        protected readonly DXErrorProvider DxErrorProvider = new DXErrorProvider();
        private IAutoGRAPHShell shellProvider;

        public SetupFormBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to this() so InitializeComponent runs before AddButtonType is stored.
        /// </summary>
        public SetupFormBase(AddButtonType addButtonType = AddButtonType.Add) : this()
        {
            AddButtonType = addButtonType;
        }

        public IAutoGRAPHShell ShellProvider
        {
            get => shellProvider;
            set => shellProvider = value;
        }

        private static bool ValidateIsEmpty(BaseEdit control)
        {
            // True only for an enabled editor whose EditValue, as a string, is null or empty.
            return control.Enabled && string.IsNullOrEmpty((string) control.EditValue);
        }

        protected virtual bool IsValid()
        {
            // Manual errors are cleared first so stale ones do not survive; ValidateChildren
            // returns false when any Validating handler sets e.Cancel.
            ClearManualErrors();
            return ValidateChildren();
        }

        protected virtual void BaseEdit_TextChanged(object sender, EventArgs e)
        {
            UpdateButtonsAvailable();
        }

        protected virtual void BaseEdit_IsEmpty_Validating(object sender, CancelEventArgs e)
        {
            var control = sender as BaseEdit;
            // Skips non-BaseEdit senders and clears the empty-field error on filled or disabled
            // editors, so only an empty enabled editor gets the error and keeps focus.
            if (control == null) return;
            if (!control.Enabled || !ValidateIsEmpty(control))
            {
                if (DxErrorProvider.GetError(control) == str_CantBeEmpty) DxErrorProvider.SetError(control, string.Empty);
                return;
            }

            DxErrorProvider.SetError(control, str_CantBeEmpty, ErrorType.Critical);
            e.Cancel = true;
        }

        protected virtual void TextEdit_DisableMask_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Alt+Shift+M sets the sender TextEdit's mask to None, and it stays off
            // afterwards.
            if (e.Control && e.Alt && e.Shift && e.KeyCode == Keys.M)
            {
                var textEdit = sender as TextEdit;
                if (textEdit != null) textEdit.Properties.Mask.MaskType = MaskType.None;
            }
        }

        private void SetupForm_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged fires on both show and hide, so settings are re-read each time.
            LoadViewSettings();
        }

        private void SetupForm_Load(object sender, EventArgs e)
        {
            Focus();
        }

        private void SetupForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveViewSettings();
        }

        private void LoadViewSettings()
        {
            // Without a shell provider no settings are read.
            if (shellProvider == null) return;
            // Takes the first ViewSettings from application-level settings for ModuleText with an
            // empty Guid and inherited values.
            var settingsView = AutoGraphSettingsExtensions.FirstSettingOfType<ViewSettings>(shellProvider.GetMySettings(
                SettingsType.Application, ElementType.ModuleText, default(Guid), InheritType.Inherit));
            RestoreViewSettings(settingsView.SetupWindowsSettings);
        }

        private void SaveViewSettings()
        {
            // Without a shell provider the SaveViewSettings hook is never called.
            if (shellProvider == null) return;
            var settingsView = AutoGraphSettingsExtensions.FirstSettingOfType<ViewSettings>(shellProvider.GetMySettings(
                SettingsType.Application, ElementType.ModuleText, default(Guid), InheritType.Inherit));
            SaveViewSettings(settingsView.SetupWindowsSettings);
        }

        protected virtual void RestoreViewSettings(SetupWindowsSettings setupWindowsSettings)
        {
        }

        protected virtual void SaveViewSettings(SetupWindowsSettings setupWindowsSettings)
        {
        }

        protected virtual void LoadErrors(ReplacingItemError error)
        {
        }

        protected virtual void ClearManualErrors()
        {
        }

        protected virtual void UpdateButtonsAvailable()
        {
        }
    }
}
