/*
 * Shows and edits the module's image-saving options: the GetControlSettings handler fills the
 * checkbox and folder box from a ModIndSettings object, and the SetControlSettings handler writes
 * them back. The folder is shown as an absolute path but stored relative to the user data folder,
 * which is also cached for the folder picker.
 */
using System;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;
using AutoGRAPHFieldsProcessing.UI.Properties;


namespace AutoGRAPHFieldsProcessing.UI
{
   public partial class FieldsProcessingModIndOptSheet : ModuleControl
   {
      private AGInterfaces.IAutoGRAPHShell shellProvider;
      private string userDataFolder;

      public FieldsProcessingModIndOptSheet()
      {
         InitializeComponent();

         SetControlSettings    += FieldsProcessingModIndOptSheet_SetControlSettings;
         GetControlSettings    += FieldsProcessingModIndOptSheet_GetControlSettings;
      }

      private void FieldsProcessingModIndOptSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
      {
         shellProvider = e.ShellProvider as AGInterfaces.IAutoGRAPHShell;
         ModIndSettings set = e.SettingsObject as ModIndSettings;

         // A settings object of any other type leaves the controls as they were.
         if (set == null)
            return;

         // Caches the user data folder so the folder picker can start there when the box is empty.
         userDataFolder = shellProvider.UserDataFolder;
         folderPath.Text = shellProvider.GetAbsoluteFileName(userDataFolder, set.ImagesFolderPath, false);

         checkEdit1.Checked = set.SaveImages;
         folderPath.Enabled = set.SaveImages;
      }

      private void FieldsProcessingModIndOptSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
      {
         ModIndSettings set = e.SettingsObject as ModIndSettings;
         if (set == null)
            return;
         userDataFolder = ((AGInterfaces.IAutoGRAPHShell)e.ShellProvider).UserDataFolder;

         // Converts the shown path back to one relative to the user data folder before it is
         // stored.
         set.ImagesFolderPath = ((AGInterfaces.IAutoGRAPHShell)e.ShellProvider).GetRelativeFileName(userDataFolder, folderPath.Text, true);

         set.SaveImages = checkEdit1.Checked;
      }


      void folderPath_ButtonClick(object sender, ButtonPressedEventArgs e)
      {
         string path = System.Environment.ExpandEnvironmentVariables(folderPath.Text);   // bug where it adds an appData\locl\appData\local at the end of a prefformatted path

         folderBrowserDialog.SelectedPath = path;
         // A blank expanded path falls back to the cached user data folder, which stays null until
         // one of the settings handlers has run.
         if (string.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath))
            folderBrowserDialog.SelectedPath = userDataFolder;

         try
         {
            // The text changes only on OK with a path that differs, ignoring case, from the
            // expanded one; any exception from the dialog is swallowed and the text is kept.
            if (folderBrowserDialog.ShowDialog(this) != DialogResult.OK || String.Compare(path, folderBrowserDialog.SelectedPath, true) == 0)
               return;

            folderPath.Text = folderBrowserDialog.SelectedPath;
         }
         catch
         {
         }
      }

      private void checkEdit1_CheckedChanged(object sender, EventArgs e)
      {
         CheckEdit chk = (CheckEdit)sender;
         // Applies the same rule as on load: the folder box is editable only while images are to
         // be saved.
         folderPath.Enabled = chk.Checked;
      }





   }
}
