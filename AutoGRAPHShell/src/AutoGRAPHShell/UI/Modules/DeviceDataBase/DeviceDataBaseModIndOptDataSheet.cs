/*
 * Lets the user edit a module's data folder setting as a folder path. When settings are loaded,
 * GetControlSettings stores the shell and its user data folder and shows the saved folder as an
 * absolute path. SetControlSettings writes the edited path back relative to that folder. The
 * browse button opens a folder dialog, and each text change refreshes a note that appears when the
 * path lies above the user data folder.
 */
using System;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataBase;

namespace AutoGRAPHShell.UI.Modules.DeviceDataBase
{
    public partial class DeviceDataBaseModIndOptDataSheet : ModuleControl
    {
        private IAutoGRAPHShell shell;

        /// <summary>
        /// Base folder for the relative and absolute conversions; set only in GetControlSettings.
        /// </summary>
        private string userDataFolder;

        [Translatable]
        public string str_RelativeTo = "work dir: ";

        public DeviceDataBaseModIndOptDataSheet()
        {
            InitializeComponent();
        }

        private void DeviceDataBaseModIndOptDataSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is ModIndSettings settings))
            {
                return;
            }

            settings.dataFolder = ((IAutoGRAPHShell)e.ShellProvider).GetRelativeFileName(userDataFolder, buttonEdit1.Text, true);
        }

        private void DeviceDataBaseModIndOptDataSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is ModIndSettings settings))
            {
                return;
            }

            // The shell must be stored before the text is set below, because setting the text
            // raises EditValueChanged, which calls the shell.
            shell = e.ShellProvider;
            this.userDataFolder = shell.UserDataFolder;

            buttonEdit1.Text = ((IAutoGRAPHShell)e.ShellProvider).GetAbsoluteFileName(userDataFolder, settings.dataFolder, false);
            labelRelativePath.Text = str_RelativeTo + userDataFolder;
        }

        private void buttonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var edit = (DevExpress.XtraEditors.ButtonEdit)sender;
            // The text is expanded so the dialog gets a real path rather than unexpanded
            // environment variable names.
            var currentPath = System.Environment.ExpandEnvironmentVariables(edit.Text);

            folderBrowserDialog1.SelectedPath = currentPath;

            if (string.IsNullOrWhiteSpace(folderBrowserDialog1.SelectedPath))
            {
                folderBrowserDialog1.SelectedPath = userDataFolder;
            }

            try
            {
                //  opens the directory browser
                if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    // The compare ignores case, so picking the same folder with different casing
                    // leaves the text and its change event alone.
                    if (string.Compare(currentPath, folderBrowserDialog1.SelectedPath, true) != 0)
                    {
                        edit.Text = folderBrowserDialog1.SelectedPath;
                    }
                }
            }
            catch
            {
            }
        }

        private void buttonEdit1_EditValueChanged(object sender, EventArgs e)
        {
            UpdateRelativePathVisibility();
        }

        private void UpdateRelativePathVisibility()
        {
            var relativePath = shell.GetRelativeFileName(userDataFolder, buttonEdit1.Text, true);
            // A relative path starting with ".." climbs above the user data folder, so the
            // relative-to note is shown only then.
            labelRelativePath.Visible = relativePath != null && relativePath.StartsWith("..");
        }
    }
}
