/*
 * Lets the user pick a backup of the current scheme and restore it into scheme storage. A caller
 * gets backup paths from LoadFiles and passes them to the constructor, which wraps each path in a
 * SchemeBackupItem and binds the list to the list box. Clicking the button, double-clicking an
 * item, or pressing any key in the list tries to open the selected item. After the user confirms,
 * the backup is loaded and saved under its own GUID, and DialogResult becomes OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.SchemeStorage;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.SchemeRecovery
{
	public partial class SchemeRecoveryForm : XtraForm
	{
		[Translatable] public string LoadQuestion = "Will program try to restore an old scheme?";
		[Translatable] public string LoadWarning = "Scheme restoring";
		[Translatable] public string LoadError = "Error";

		private readonly BindingList<SchemeBackupItem> items = new BindingList<SchemeBackupItem>();

		/// <summary>
		/// Because the attribute is marked as an error, any call to this constructor fails to
		/// compile, and it would leave the list empty.
		/// </summary>
		[Obsolete("Use constructor with parameters", true)]
		public SchemeRecoveryForm()
		{
			InitializeComponent();
		}

		public SchemeRecoveryForm(string[] files)
		{
			LoadQuestion = "Will program try to restore an old scheme?";
			LoadWarning = "Scheme restoring";
			LoadError = "Error";

			items = new BindingList<SchemeBackupItem>();
			InitializeComponent();

			foreach (var file in files)
				items.Add(new SchemeBackupItem(file));

			fileList.DataSource = items;
		}

		/// <summary>
		/// Backups live in a folder named after the scheme's GUID for new-format schemes, or after
		/// its name otherwise. A missing folder or a failed listing gives an empty array. Union
		/// drops duplicate paths, and files are sorted newest name first.
		/// </summary>
		public static string[] LoadFiles()
		{
			string currentBackupsFolder = Path.Combine(GlobalSettings.backupsFolder, AppState.AppSettings.CurrentScheme.NewFormat ? AppState.AppSettings.CurrentScheme.GUID.ToString() : AppState.AppSettings.CurrentScheme.Name);
			if (!Directory.Exists(currentBackupsFolder))
				return new string[0];

			try
			{
				return Directory.GetFiles(currentBackupsFolder, "*" + ScreenshotStorage.SchemeExtension)
					.Union(Directory.GetFiles(currentBackupsFolder, "*" + ScreenshotStorage.SchemeExtensionOld))
					.OrderByDescending(Path.GetFileNameWithoutExtension)
					.ToArray();
			}
			catch (Exception)
			{
				return new string[0];
			}
		}

		private void fileList_Click(object sender, EventArgs e)
		{
			OpenScheme();
		}

		private void fileList_Click(object sender, MouseEventArgs e)
		{
			// IndexFromPoint returns -1 when the double-click hits empty space below the items, so
			// nothing opens then.
			if (fileList.IndexFromPoint(e.Location) != -1)
				OpenScheme();
		}

		private void OpenScheme()
		{
            var item = fileList.SelectedItem as SchemeBackupItem;
            OpenScheme(item);
		}
	    private void OpenScheme(SchemeBackupItem item)
	    {
	        if (item == null)
	            return;

	        if (XtraMessageBox.Show(this, LoadQuestion, LoadWarning,
	                MessageBoxButtons.YesNo) == DialogResult.No)
	            return;

	        var currentSchemeName = AppState.AppSettings.CurrentScheme.Name;
	        string path = SchemeBackup.GetBackupFilePath(AppState.AppSettings.CurrentScheme.GUID, item.File);
	        GlobalSettings.LogInfo("Восстановлена схема {0} из {1}", currentSchemeName, AppState.AppSettings.CurrentScheme.GUID.ToString());
	        var schemeBackup = SchemeBackup.Load(path);
	        if (schemeBackup == null)
	        {
	            XtraMessageBox.Show(this, LoadError);
	            return;
	        }
	        
	        ISchemeStorage schemeStorage = AppState.SchemeStorage;
	        // Any stored scheme with the backup's GUID is removed before the backup is saved in
	        // its place.
	        schemeStorage.Remove(schemeBackup.SchemeStore.GUID);

	        if (!schemeStorage.Save(schemeBackup.SchemeStore.GUID, schemeBackup))
	        {
	            XtraMessageBox.Show(this, LoadError);
	            return;
	        }

	        DialogResult = DialogResult.OK;
	        Close();
	    }

	    /// <summary>
	    /// Escape closes the form without setting DialogResult.
	    /// </summary>
	    private void Form_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				e.Handled = true;
				Close();
			}
		}
	}

	public class SchemeBackupItem
	{
	    public string Date { get; set; }
		public string File { get; set; }

		public SchemeBackupItem(string file)
		{
			File = file;
			// The backslashes keep the dots and the space literal, and hh is a 12-hour clock, so a
			// creation time of 14:05:09 shows as 02:05:09.
			Date = SchemeBackup.GetFileCreatingTime(file).ToString("dd\\.MM\\.yyyy\\ hh:mm:ss");
		}
	}
}
