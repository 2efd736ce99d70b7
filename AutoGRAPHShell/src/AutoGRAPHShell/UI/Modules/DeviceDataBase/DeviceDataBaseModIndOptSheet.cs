/*
 * Lets the user delete database log files older than a chosen number of months from the module's
 * data folder. When the settings object is a ModIndSettings, GetControlSettings resolves the
 * absolute folder to search, which the delete button needs before it can run. Load fills the
 * lookup with month choices, and the checkbox enables the lookup and the button together. A click
 * filters file names by their year-month part, asks for confirmation, deletes the files on a
 * background task, and then reports the count through an alert on the main window.
 */
using System;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using AutoGRAPHShell.Modules.DeviceDataBase;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace AutoGRAPHShell.UI.Modules.DeviceDataBase
{
    public partial class DeviceDataBaseModIndOptSheet : ModuleControl
    {
        /// <summary>
        /// Both folders are set only in GetControlSettings; absolutDataFolder is the root that
        /// btnDelete_Click searches recursively.
        /// </summary>
        private string dataFolder;
        private string absolutDataFolder;

        /// <summary>
        /// Each item's value is a month count used as the age cutoff; 0 matches every log file
        /// whatever its date.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] deleteFilesComboBoxItems = {   new LookUpEditItem( 0, "Immer (jedes mal beim Programmstart)"),
                                                               new LookUpEditItem( 1, "Einen Monat"),
                                                               new LookUpEditItem( 2, "Zwei Monaten"),
                                                               new LookUpEditItem( 3, "Drei Monaten"),
                                                               new LookUpEditItem( 4, "Vier Monaten"),
                                                               new LookUpEditItem( 5, "Fünf Monaten"),
                                                               new LookUpEditItem( 6, "Sechs Monaten"),
                                                               new LookUpEditItem( 7, "Sieben Monaten"),
                                                               new LookUpEditItem( 8, "Acht Monaten"),
                                                               new LookUpEditItem( 9, "Neun Monaten"),
                                                               new LookUpEditItem( 10, "Zehn Monaten"),
                                                               new LookUpEditItem( 11, "Elf Monaten"),
                                                               new LookUpEditItem( 12, "Zwölf Monaten"),
                                                               new LookUpEditItem( 24, "Vierundzwanzig Monaten"),                                                               
                                                               new LookUpEditItem( 36, "Sechsunddreißig Monaten")
                                                               };
        [Translatable]
        public string str_NothingToDo = "Es sind keine entsprechenden Dateien vorhanden.";
        /// <summary>
        /// {0} is the file count and {1} is the total size in MB with one decimal.
        /// </summary>
        [Translatable]
        public string str_DeleteQuery = "Es sind {0} Datenbank-Logdatei(en) (ca. {1:0.0} MB) zum Löschen vorhanden. Dürfen diese jetzt gelöscht werden?";
        [Translatable]
        public string str_ResultCaption = "Datenbank-Logdatei";
        [Translatable]
        public string str_ResultText = "Es sind {0} Datenbank-Logdatei(en) gelöscht worden!";

        public DeviceDataBaseModIndOptSheet()
        {
            InitializeComponent();
        }

        private void DeviceDataBaseModIndOptSheet_Load(object sender, EventArgs e)
        {
            this.lueKeepFilesChoice.Properties.DataSource = this.deleteFilesComboBoxItems;
            // Setting the row count to the item count (15) shows every choice without scrolling.
            this.lueKeepFilesChoice.Properties.DropDownRows = this.deleteFilesComboBoxItems.Length;
        }

        private void DeviceDataBaseModIndOptSheet_GetControlSettings( object sender, ControlSettingsEventArgs e)
        {
            ModIndSettings modSettings = e.SettingsObject as ModIndSettings;
            // Any other settings object is ignored and leaves both folders unchanged.
            if (modSettings == null) return;
            this.dataFolder = e.ShellProvider.UserDataFolder;
            this.absolutDataFolder = e.ShellProvider.GetAbsoluteFileName(this.dataFolder, modSettings.dataFolder, true);
        }

        private void cbOnOff_CheckedChanged(object sender, EventArgs e)
        {
            // The lookup and the button follow the checkbox together, so the button is only usable
            // while a period can be picked.
            this.btnDelete.Enabled = this.lueKeepFilesChoice.Enabled = this.cbOnOff.Checked;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // EditValue holds the ValueMember ("Value") of the chosen item, which is the month
            // count.
            int period = (int) this.lueKeepFilesChoice.EditValue;
            string deleteEarlierDate;
            if (period <= 0)
                deleteEarlierDate = "";
            else
            {
                DateTime now = DateTime.Now;
                // Going back by period months and formatting as six-digit yyyyMM gives a
                // fixed-width cutoff, so plain string order matches date order.
                now = now.AddMonths(-period);
                deleteEarlierDate = now.ToString("yyyyMM");
            }

            // Matches any file whose name contains "logdata", in the folder and all its
            // subfolders.
            var filesToDelete = Directory.GetFiles(this.absolutDataFolder,"*logdata*", System.IO.SearchOption.AllDirectories)
                                         .Where(x => {
                                                         if (period <= 0)
                                                             return true;
                                                         // Splitting "dev1logdata-202301" gives ["dev1",
                                                         // "202301"], so parts[1] is the text after the
                                                         // marker. Empty parts are removed, so a name that
                                                         // starts with "logdata-" gives a single part and the
                                                         // file is not selected.
                                                         var parts = Path.GetFileNameWithoutExtension(x).Split(new string[] {"logdata-"}, StringSplitOptions.RemoveEmptyEntries);
                                                         if (parts.Length >= 2)
                                                         {
                                                             // A file is selected only if its year-month text
                                                             // sorts before the cutoff, so files from the cutoff
                                                             // month itself are kept.
                                                             return string.Compare(parts[1], deleteEarlierDate) < 0;
                                                         }
                                                         return false;
                                                     })
                                         .Select(y => new FileInfo(y))
                                         .ToArray();

            // With nothing to delete, an information box is shown and no question is asked.
            if (!filesToDelete.Any())
            {
                XtraMessageBox.Show(str_NothingToDo,
                                    Application.ProductName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                return;
            }

            // The byte sum is divided by 1024², so three files totalling 3,145,728 bytes are shown
            // as 3.0 MB.
            if (XtraMessageBox.Show(string.Format(this.str_DeleteQuery, filesToDelete.Length, filesToDelete.Sum(z => z.Length) / (1024.0 * 1024.0)),
                                    Application.ProductName,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // Deletion runs off the UI thread after confirmation. Each failed delete is caught and
            // not counted, so deletedCount can be lower than the number offered.
            Task.Factory.StartNew(() => 
                                      {
                                          int deletedCount = 0;
                                          Array.ForEach(filesToDelete,
                                              z =>
                                                  {
                                                      try
                                                      {
                                                          z.Delete();
                                                          deletedCount++;
                                                      }
                                                      catch (Exception)
                                                      {
                                                      }
                                                  });

                                          // The alert is created on the UI thread because Invoke
                                          // on the main window marshals it there from the
                                          // background task.
                                          var ourForm = (Form) AppState.MainWindow;
                                          ourForm.Invoke(new Action(
                                                        ( ) =>
                                                        this._alertControl.Show( ourForm, 
                                                                                str_ResultCaption, 
                                                                                string.Format(this.str_ResultText, deletedCount) + Environment.NewLine)));
                                      });
        }
    }
}
