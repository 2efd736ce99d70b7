/*
 * A settings sheet for a device data store. It lets the user turn on automatic file removal, pick
 * an age threshold from a lookup list, and remove matching stored files at once. The settings
 * event resolves the absolute data folder from the shell and the settings object. The delete
 * button later scans that folder, so that event must have run first or the folder path is still
 * null. Deletion runs on a background task, which hands the result back to the UI thread for a
 * summary alert.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DeviceDataBase;
using AutoGRAPHShell.UI.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace AutoGRAPHShell.UI.Modules.DeviceDataBase
{
    /// <summary>The options sheet for Device Data Base individual settings</summary>
    public class DeviceDataBaseModIndOptSheet : ModuleControl
    {
        #region ========== FIELDS ==========

        /// <summary>The directory where the user data are stored</summary>
        private string udf;
        /// <summary>The user's device data folder</summary>
        private string ddf;
        /// <summary>Required for acceptance of translation</summary>
        [Translatable]
        public LookUpEditItem[] deleteFilesComboBoxItems =
        {
            new LookUpEditItem(0, "DevicesOnly"),
            new LookUpEditItem(1, "1Month"),
            new LookUpEditItem(2, "2Months"),
            new LookUpEditItem(3, "3Months"),
            new LookUpEditItem(4, "4Months"),
            new LookUpEditItem(5, "5Months"),
            new LookUpEditItem(6, "6Months"),
            new LookUpEditItem(7, "7Months"),
            new LookUpEditItem(8, "8Months"),
            new LookUpEditItem(9, "9Months"),
            new LookUpEditItem(10, "10Months"),
            new LookUpEditItem(11, "11Months"),
            new LookUpEditItem(12, "1Year"),
            new LookUpEditItem(24, "2Years"),
            new LookUpEditItem(36, "3Years"),
        };
        /// <summary>Required for acceptance of translation</summary>
        [Translatable]
        public string str_NothingToDo = "NothingToDo";
        /// <summary>Required for acceptance of translation</summary>
        [Translatable]
        public string str_DeleteQuery = "DeleteQuery";
        /// <summary>Required for acceptance of translation</summary>
        [Translatable]
        public string str_ResultCaption = "ResultCaption";
        /// <summary>Required for acceptance of translation</summary>
        [Translatable]
        public string str_ResultText = "ResultText";

        #region Designer controls

        private System.ComponentModel.IContainer components;
        private GroupControl groupControl1;
        private CheckEdit cbxEnableAutodelFiles;
        private LookUpEdit cmbDeleteLogFiles;
        private CheckEdit cbxInactiveWarning;
        private SimpleButton btnDeleteFiles;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl1;

        #endregion

        #endregion

        #region ========== CONSTRUCTORS  AND DESTRUCTORS ==========

        /// <summary>Constructor</summary>
        public DeviceDataBaseModIndOptSheet()
        {
            InitializeComponent();
        }

        #endregion

        #region ========== OTHER METHODS ==========

        /// <summary>Occurs when the sheet is loaded</summary>
        private void deviceDataBaseModIndOptSettingsTab_Load(object sender, EventArgs e)
        {
            // The lookup binds to the ID and Display members of these items, as set in
            // InitializeComponent. DropDownRows equals the item count, so all 15 entries show
            // without scrolling.
            cmbDeleteLogFiles.Properties.DataSource = deleteFilesComboBoxItems;
            cmbDeleteLogFiles.Properties.DropDownRows = deleteFilesComboBoxItems.Length;
        }

        /// <summary>Gets the control settings</summary>
        private void deviceDataBaseModIndOptSettingsTab_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // If the settings object is not a ModIndSettings, udf and ddf keep their previous
            // values, possibly null.
            ModIndSettings ms = e.SettingsObject as ModIndSettings;
            if (ms == null) return;
            //Store the user data folder
            udf = ((IAutoGRAPHShell)e.ShellProvider).UserDataFolder;
            //Get the absolute path to the folder
            ddf = ((IAutoGRAPHShell)e.ShellProvider).GetAbsoluteFileName(udf, ms.dataFolder, true);
        }

        /// <summary>Occurs when the enable check box is checked</summary>
        private void cbxEnableAutodelFiles_CheckedChanged(object sender, EventArgs e)
        {
            // The lookup and the delete button follow the check box. Both start disabled in the
            // designer, so they only become usable once the box is checked.
            btnDeleteFiles.Enabled = cmbDeleteLogFiles.Enabled = cbxEnableAutodelFiles.Checked;
        }

        /// <summary>Occurs when the button delete files is clicked</summary>
        private void btnDeleteFiles_Click(object sender, EventArgs e)
        {
            //Get the number of months
            int m = (int)cmbDeleteLogFiles.EditValue;
            // The cutoff is the date m months back, formatted as eight digits followed by a
            // literal T. For example, m = 3 gives the date three months before today in that form.
            // It stays empty when m is zero, because no date filter is used then.
            string dt = "";
            if (m > 0) dt = DateTime.Now.AddMonths(-m).ToString("yyyyMMddT");
            //Filter the files that are older than m
            Func<string, bool> predicate;
            // The "DevicesOnly" item has ID 0 and takes the else branch, so every matching file is
            // selected whatever its age.
            if (m > 0)
            {
                predicate = (f) =>
                {
                    // A name such as "x--<stamp>" splits on "--" into two pieces. Only the second
                    // piece is compared, and empty pieces are dropped.
                    var ts = Path.GetFileNameWithoutExtension(f).Split(new string[] { "--" }, StringSplitOptions.RemoveEmptyEntries);
                    // Names without a second piece are never selected for age-based removal.
                    if (ts.Length < 2) return false;
                    // Both strings start with yyyyMMdd, so a string comparison orders them by
                    // date. A stamp earlier than the cutoff compares less than zero and the file
                    // is selected.
                    return (string.Compare(ts[1], dt) < 0);
                };
            }
            else
            {
                predicate = (f) => true;
            }
            //Get the files
            FileInfo[] fis = Directory.GetFiles(ddf, "*-AGD-*.gz", SearchOption.AllDirectories)
                .Where(predicate).Select(fn => new FileInfo(fn)).ToArray();
            //If there are no files do nothing
            if (!fis.Any())
            {
                // Nothing matched the pattern and the age filter, so the method returns without
                // asking the user.
                XtraMessageBox.Show(str_NothingToDo, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            //Messagebox
            string q = string.Format(str_DeleteQuery, fis.Length, fis.Sum((f) => f.Length) / 1048576.0);
            // The query gets the file count and the total size in MiB (bytes / 1048576). For
            // example, two files of 1048576 bytes each give 2.0. Any answer other than Yes
            // cancels.
            if (XtraMessageBox.Show(q, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            //Here deletion starts
            Task.Factory.StartNew(() =>
            {
                // A file that fails to delete is logged and counted, and the loop goes on with the
                // remaining files.
                int errorCount = 0;
                for (int i = 0; i < fis.Length; i++)
                {
                    FileInfo logFile = fis[i];
                    try
                    {
                        File.Delete(logFile.FullName);
                    }
                    catch (Exception ex)
                    {
                        GlobalSettings.LogError($"Files to delete could not be deleted {logFile.FullName}:{ex.Message}");
                        errorCount++;
                    }
                }

                //Inform about the state
                this.Invoke(new Action(() =>
                {
                    // Invoke is needed because this code runs on the task's thread, while the
                    // alert must be shown on the UI thread. The alert reports errorCount only
                    // after all deletions have been tried.
                    alertControl1.Show((Form)AppStartup.MainWindow, str_ResultCaption, string.Format(str_ResultText, errorCount) + Environment.NewLine);
                }));
            });
        }

        #endregion

        #region ========== DESIGNER CODE ==========

        /// <summary>
        /// Disposing the components container also releases alertControl1, which was created with
        /// that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.cbxEnableAutodelFiles = new DevExpress.XtraEditors.CheckEdit();
            this.cmbDeleteLogFiles = new DevExpress.XtraEditors.LookUpEdit();
            this.btnDeleteFiles = new DevExpress.XtraEditors.SimpleButton();
            this.cbxInactiveWarning = new DevExpress.XtraEditors.CheckEdit();
            this.alertControl1 = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxEnableAutodelFiles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDeleteLogFiles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxInactiveWarning.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cbxEnableAutodelFiles
            // 
            this.cbxEnableAutodelFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxEnableAutodelFiles.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bs, "AutoDeleteDisabled", true));
            this.cbxEnableAutodelFiles.Location = new System.Drawing.Point(5, 29);
            this.cbxEnableAutodelFiles.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.cbxEnableAutodelFiles.Name = "cbxEnableAutodelFiles";
            this.cbxEnableAutodelFiles.Properties.Caption = "EnableAutodelFiles";
            this.cbxEnableAutodelFiles.Size = new System.Drawing.Size(281, 19);
            this.cbxEnableAutodelFiles.TabIndex = 0;
            this.cbxEnableAutodelFiles.CheckedChanged += new System.EventHandler(this.cbxEnableAutodelFiles_CheckedChanged);
            // 
            // cmbDeleteLogFiles
            // 
            this.cmbDeleteLogFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDeleteLogFiles.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "_SelectedItemID", true));
            this.cmbDeleteLogFiles.Enabled = false;
            this.cmbDeleteLogFiles.Location = new System.Drawing.Point(286, 28);
            this.cmbDeleteLogFiles.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.cmbDeleteLogFiles.Name = "cmbDeleteLogFiles";
            this.cmbDeleteLogFiles.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDeleteLogFiles.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Items")});
            this.cmbDeleteLogFiles.Properties.DisplayMember = "Display";
            this.cmbDeleteLogFiles.Properties.NullText = "";
            this.cmbDeleteLogFiles.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.cmbDeleteLogFiles.Properties.ShowFooter = false;
            this.cmbDeleteLogFiles.Properties.ShowHeader = false;
            this.cmbDeleteLogFiles.Properties.ValueMember = "ID";
            this.cmbDeleteLogFiles.Size = new System.Drawing.Size(180, 20);
            this.cmbDeleteLogFiles.TabIndex = 1;
            // 
            // btnDeleteFiles
            // 
            this.btnDeleteFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteFiles.Enabled = false;
            this.btnDeleteFiles.Location = new System.Drawing.Point(286, 52);
            this.btnDeleteFiles.Name = "btnDeleteFiles";
            this.btnDeleteFiles.Size = new System.Drawing.Size(180, 23);
            this.btnDeleteFiles.TabIndex = 2;
            this.btnDeleteFiles.Text = "DeleteFilesNow";
            this.btnDeleteFiles.Click += new System.EventHandler(this.btnDeleteFiles_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.cbxEnableAutodelFiles);
            this.groupControl1.Controls.Add(this.cmbDeleteLogFiles);
            this.groupControl1.Controls.Add(this.btnDeleteFiles);
            this.groupControl1.Controls.Add(this.cbxInactiveWarning);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(476, 102);
            this.groupControl1.TabIndex = 2;
            this.groupControl1.Text = "MemoryUsage";
            // 
            // cbxInactiveWarning
            // 
            this.cbxInactiveWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxInactiveWarning.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bs, "InactiveDisabled", true));
            this.cbxInactiveWarning.Location = new System.Drawing.Point(5, 78);
            this.cbxInactiveWarning.Margin = new System.Windows.Forms.Padding(0);
            this.cbxInactiveWarning.Name = "cbxInactiveWarning";
            this.cbxInactiveWarning.Properties.Caption = "InactiveWarning";
            this.cbxInactiveWarning.Size = new System.Drawing.Size(461, 19);
            this.cbxInactiveWarning.TabIndex = 3;
            // 
            // alertControl1
            // 
            this.alertControl1.AutoHeight = true;
            this.alertControl1.ShowPinButton = false;
            // 
            // DeviceDataBaseModIndOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupControl1);
            this.Name = "DeviceDataBaseModIndOptSheet";
            this.SettingsGroupIndex = 2;
            this.Size = new System.Drawing.Size(476, 117);
            this.Text = "Device data base";
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.deviceDataBaseModIndOptSettingsTab_GetControlSettings);
            this.Load += new System.EventHandler(this.deviceDataBaseModIndOptSettingsTab_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbxEnableAutodelFiles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDeleteLogFiles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxInactiveWarning.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
