/*
 * Edits the folder that holds area definition files on a module settings sheet.
 * OnGetControlSettings caches the shell and its user data folder, then shows the stored
 * ModComSettings path in absolute form. OnSetControlSettings stores the edited text relative to
 * that folder. Editing the text refreshes the warning label, and OnGetControlSettings must run
 * before the other handlers because they use the cached values.
 */
using System;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AGInterfaces;
using System.Security.Permissions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerModComOptAreaPrmsSheet : ModuleControl
    {
        string applicationDataFolder; // folder that stored paths are relative to.

        IAutoGRAPHShell shell;

        [Translatable]
        public string str_RelativeTo = "(Value is relative to the folder ";
        public DeviceDataHandlerModComOptAreaPrmsSheet()
        {
            InitializeComponent();
        }

        private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ModComSettings settings = e.SettingsObject as ModComSettings;
            if (settings == null)
                return;
            settings.areasFolder=((IAutoGRAPHShell)e.ShellProvider).GetRelativeFileName(applicationDataFolder, this.txtFolderForAreas.Text, true);
        }

        private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ModComSettings settings = e.SettingsObject as ModComSettings;
            if (settings == null) return;
            // This is assigned before the text box is filled below, because setting its Text
            // raises EditValueChanged, whose handler calls through this field.
            shell = e.ShellProvider;
            applicationDataFolder = shell.UserDataFolder;
            txtFolderForAreas.Text = ((IAutoGRAPHShell)e.ShellProvider).GetAbsoluteFileName(applicationDataFolder, settings.areasFolder, false);
            lblRelativePath.Text=this.str_RelativeTo+applicationDataFolder;
        }

        private void OnSelectAreasDirButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            string path=System.Environment.ExpandEnvironmentVariables(((ButtonEdit)sender).Text);
            this.folderBrowserDialog1.SelectedPath = path;
            // An empty box makes the dialog start in the user data folder.
            if (string.IsNullOrWhiteSpace(folderBrowserDialog1.SelectedPath))
            {
                folderBrowserDialog1.SelectedPath = this.applicationDataFolder;
            }
            try
            {
                if (this.folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    // The text is written back only when the choice differs ignoring case, so
                    // picking the same folder again raises no edit change.
                    if(string.Compare(path, folderBrowserDialog1.SelectedPath, true) != 0)
                        ((ButtonEdit)sender).Text = folderBrowserDialog1.SelectedPath;
                }
            }
            catch { }
        }

        private void txtFolderForAreas_EditValueChanged(object sender, EventArgs e)
        {
            UpdatePathRelationship();
        }
        void UpdatePathRelationship()
        {
            string path = shell.GetRelativeFileName(this.applicationDataFolder, this.txtFolderForAreas.Text, true);
            // The label is shown only when the relative form begins with "..", meaning the folder
            // lies outside the user data folder; a null result hides it.
            this.lblRelativePath.Visible = path!=null && path.StartsWith("..");
        }
    }
}
