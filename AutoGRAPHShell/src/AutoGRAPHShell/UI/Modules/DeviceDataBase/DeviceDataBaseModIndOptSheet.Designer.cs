namespace AutoGRAPHShell.UI.Modules.DeviceDataBase
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraBars.Alerter;
    using AGInterfaces.UI;
    partial class DeviceDataBaseModIndOptSheet : ModuleControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;
        private GroupControl gbcOlderThan;
        private CheckEdit cbOnOff;
        private LookUpEdit lueKeepFilesChoice;
        private CheckEdit cbDeleteFiles;
        private SimpleButton btnDelete;
        private AlertControl _alertControl;
        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Vom Komponenten-Designer generierter Code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbcOlderThan = new GroupControl();
            this.cbOnOff = new CheckEdit();
            this.lueKeepFilesChoice = new LookUpEdit();
            this.cbDeleteFiles = new CheckEdit();
            this.btnDelete = new SimpleButton();
            this._alertControl = new AlertControl(components);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            this.GetControlSettings += new ControlSettingsEventHandler(this.DeviceDataBaseModIndOptSheet_GetControlSettings);
            this.Load += new System.EventHandler(this.DeviceDataBaseModIndOptSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gbcOlderThan)).BeginInit();
            this.gbcOlderThan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbOnOff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueKeepFilesChoice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDeleteFiles.Properties)).BeginInit();
            this.SuspendLayout();
            this.Name = "DeviceDataBaseModIndOptSheet";
            this.SettingsGroupIndex = 2;
            this.Size = new System.Drawing.Size(476, 117);
            this.Text = "XtraUserControl2";
            this.cbOnOff.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cbOnOff.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "dummyG2CB", true));
            this.cbOnOff.Location = new System.Drawing.Point(5, 29);
            this.cbOnOff.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.cbOnOff.Name = "cbOnOff";
            this.cbOnOff.Properties.Caption = "Protokolle löschen";
            this.cbOnOff.Size = new System.Drawing.Size(281, 19);
            this.cbOnOff.TabIndex = 0;
            this.cbOnOff.CheckedChanged += new EventHandler(this.cbOnOff_CheckedChanged);
            this.gbcOlderThan.Controls.Add(this.cbOnOff);
            this.gbcOlderThan.Controls.Add(this.lueKeepFilesChoice);
            this.gbcOlderThan.Controls.Add(this.btnDelete);
            this.gbcOlderThan.Controls.Add(this.cbDeleteFiles);
            this.gbcOlderThan.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbcOlderThan.Location = new System.Drawing.Point(0, 0);
            this.gbcOlderThan.Name = "gbcOlderThan";
            this.gbcOlderThan.Size = new System.Drawing.Size(476, 102);
            this.gbcOlderThan.TabIndex = 2;
            this.gbcOlderThan.Text = "Älter als...";
            this.lueKeepFilesChoice.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lueKeepFilesChoice.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "dummyG2LookUp", true));
            this.lueKeepFilesChoice.Enabled = false;
            this.lueKeepFilesChoice.Location = new System.Drawing.Point(286, 28);
            this.lueKeepFilesChoice.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lueKeepFilesChoice.Name = "lueKeepFilesChoice";
            this.lueKeepFilesChoice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueKeepFilesChoice.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Älter als...")});
            this.lueKeepFilesChoice.Properties.DisplayMember = "Text";
            this.lueKeepFilesChoice.Properties.NullText = "";
            this.lueKeepFilesChoice.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.lueKeepFilesChoice.Properties.ShowFooter = false;
            this.lueKeepFilesChoice.Properties.ShowHeader = false;
            this.lueKeepFilesChoice.Properties.ValueMember = "Value";
            this.lueKeepFilesChoice.Size = new System.Drawing.Size(180, 20);
            this.lueKeepFilesChoice.TabIndex = 1;
            this.cbDeleteFiles.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cbDeleteFiles.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "dummyG2Diff", true));
            this.cbDeleteFiles.Location = new System.Drawing.Point(5, 78);
            this.cbDeleteFiles.Margin = new System.Windows.Forms.Padding(0);
            this.cbDeleteFiles.Name = "cbDeleteFiles";
            this.cbDeleteFiles.Properties.Caption = "ausgew. Datenbank-Logdateien jetzt löschen...";
            this.cbDeleteFiles.Size = new System.Drawing.Size(461, 19);
            this.cbDeleteFiles.TabIndex = 3;
            this.btnDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(286, 52);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(180, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Jetzt löschen...";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this._alertControl.AutoHeight = true;
            this._alertControl.ShowPinButton = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.gbcOlderThan);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbcOlderThan)).EndInit();
            this.gbcOlderThan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbOnOff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueKeepFilesChoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDeleteFiles.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
