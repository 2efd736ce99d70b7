/*
 * Edits two folder settings, history and files, for a module options page.
 * GetControlSettingsHandler shows each stored path as an absolute path under the user data folder.
 * SetControlSettingsHandler stores the edited text back as a path relative to that folder. Both
 * editors share one browse handler, which acts on whichever editor raised the click.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using AGInterfaces;
using AGInterfaces.UI;
using DataLoader;

namespace VeldaRel.UI
{
    public partial class ChatModIndOptPathsSheet : ModuleControl
    {

        #region Private Variables

        /// <summary>
        /// User data folder taken from the last settings event. The browse dialog starts there when
        /// the editor is empty; it stays null until either settings handler has run.
        /// </summary>
        string folderBase;

        #endregion



        #region Constructors

        public ChatModIndOptPathsSheet()
        {
            InitializeComponent();
        }

        #endregion



        #region Event Handlers

        private void FolderButtonEditClick( object sender, ButtonPressedEventArgs e )
        {
            // Expanding environment variables lets a text such as one holding %APPDATA% open the
            // dialog at the real folder.
            var oldPath = System.Environment.ExpandEnvironmentVariables( ( (Control)sender ).Text );
            folderBrowserDialog.SelectedPath = oldPath;
            if( string.IsNullOrWhiteSpace( folderBrowserDialog.SelectedPath ) )
                folderBrowserDialog.SelectedPath = folderBase;
            try
            {
                // Cancelling, or picking the same folder with only letter case changed, leaves the
                // editor text as it was.
                if( folderBrowserDialog.ShowDialog( this ) != DialogResult.OK ||
                    string.Compare( oldPath, folderBrowserDialog.SelectedPath, true ) == 0 )
                    return;

                ( (Control)sender ).Text = folderBrowserDialog.SelectedPath;
            }
            catch { }
        }

        void GetControlSettingsHandler( object sender, ControlSettingsEventArgs settingsArguments )
        {
            var settings = settingsArguments.SettingsObject as ModIndSettings;
            if( settings == null )
                return;

            folderBase = settingsArguments.ShellProvider.UserDataFolder;
            historyFolderTextEdit.Text =
                settingsArguments.ShellProvider.GetAbsoluteFileName( folderBase, settings.HistoryFolder, false );
            filesFolderTextEdit.Text =
                settingsArguments.ShellProvider.GetAbsoluteFileName( folderBase, settings.FilesFolder, false );
        }
        void SetControlSettingsHandler( object sender, ControlSettingsEventArgs settingsArguments )
        {
            var settings = settingsArguments.SettingsObject as ModIndSettings;
            if( settings == null )
                return;

            folderBase = settingsArguments.ShellProvider.UserDataFolder;
            settings.HistoryFolder =
                settingsArguments.ShellProvider.GetRelativeFileName( folderBase, historyFolderTextEdit.Text, true );
            settings.FilesFolder =
                settingsArguments.ShellProvider.GetRelativeFileName( folderBase, filesFolderTextEdit.Text, true );
        }

        #endregion

    }
}
