using System;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelriMex.Settings
{
    public class ModComImportSheet : ModuleControl
    {
        private System.ComponentModel.IContainer components;
        private BindingSource settingPropertyBindingSource = new BindingSource { DataSource = typeof(ModComSettings) };
        private CheckEdit checkEdit_MailSheet;
        private LabelControl labelControl5;
        private CheckEdit checkEdit_LastDateOfOrder;
        private LabelControl labelControl4;
        private LabelControl labelControl3;
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Password;
        private CheckEdit checkEdit_ArchiveMail;
        private LookUpEdit lookUpEdit_Period;
        [Translatable]
        public LookUpEditItem[] syncPeriodEditItems = new LookUpEditItem[]
        {
            new LookUpEditItem(MOAPSynchronizer.requestPeriods[0], "Stündlich"),
            new LookUpEditItem(MOAPSynchronizer.requestPeriods[1], "Jede Stunde um fixe Minute"),
            new LookUpEditItem(MOAPSynchronizer.requestPeriods[2], "Täglich an bestimmten Tagen"),
            new LookUpEditItem(MOAPSynchronizer.requestPeriods[3], "Täglich einmalig"),
            new LookUpEditItem(MOAPSynchronizer.requestPeriods[4], "Täglich zweimalig"),
            new LookUpEditItem(MOAPSynchronizer.requestPeriods[5], "Täglich dreimalig"),
            new LookUpEditItem(MOAPSynchronizer.requestPeriods[6], "Täglich viermalig"),
            new LookUpEditItem(MOAPSynchronizer.requestPeriods[7], "Täglich fünfmalig"),
            new LookUpEditItem(MOAPSynchronizer.requestPeriods[8], "Täglich neun Uhr"),
            new LookUpEditItem(MOAPSynchronizer.requestPeriods[9], "Einmal um zehn Uhr"),
            new LookUpEditItem(MOAPSynchronizer.requestPeriods[10], "Einmal um elf Uhr"),
            new LookUpEditItem(MOAPSynchronizer.requestPeriods[11], "Einmal um zwölf Uhr"),
            new LookUpEditItem(MOAPSynchronizer.requestPeriods[12], "Wöchentlich am bestimmten Wochentag"),
        };
        private CheckEdit checkEdit_RequestByAuthCheck;
        private CheckEdit checkEdit_SendArtNr;
        private SpinEdit numUpDown_LastDateOfOrder;
        private SpinEdit numUpDown_DaysToBackup;

        public ModComImportSheet()
        {
            InitializeComponent();
        }
        void ModComImportSheet_Load(object sender, EventArgs e)
        {
            lookUpEdit_Period.Properties.DataSource = syncPeriodEditItems;
            lookUpEdit_Period.Properties.DropDownRows = syncPeriodEditItems.Length;
        }

        private void setEditEnabled(object sender, EventArgs e)
        {
            bool enaled = checkEdit_MailSheet.Checked;
            checkEdit_RequestByAuthCheck.Enabled = enaled;
            checkEdit_LastDateOfOrder.Enabled = enaled;
            labelControl3.Enabled = enaled;
            textEdit_Code.Enabled = enaled;
            labelControl4.Enabled = enaled;
            textEdit_Password.Enabled = enaled;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkEdit_RequestByAuthCheck = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit_MailSheet = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_Password = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_Code = new DevExpress.XtraEditors.TextEdit();
            this.checkEdit_ArchiveMail = new DevExpress.XtraEditors.CheckEdit();
            this.lookUpEdit_Period = new DevExpress.XtraEditors.LookUpEdit();
            this.checkEdit_LastDateOfOrder = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_SendArtNr = new DevExpress.XtraEditors.CheckEdit();
            this.numUpDown_LastDateOfOrder = new DevExpress.XtraEditors.SpinEdit();
            this.numUpDown_DaysToBackup = new DevExpress.XtraEditors.SpinEdit();
            ((ISupportInitialize)this.settingPropertyBindingSource).BeginInit();
            this.checkEdit_RequestByAuthCheck.Properties.BeginInit();
            this.checkEdit_MailSheet.Properties.BeginInit();
            this.textEdit_Password.Properties.BeginInit();
            this.textEdit_Code.Properties.BeginInit();
            this.checkEdit_ArchiveMail.Properties.BeginInit();
            this.lookUpEdit_Period.Properties.BeginInit();
            this.checkEdit_LastDateOfOrder.Properties.BeginInit();
            this.checkEdit_SendArtNr.Properties.BeginInit();
            this.numUpDown_LastDateOfOrder.Properties.BeginInit();
            this.numUpDown_DaysToBackup.Properties.BeginInit();
            this.SuspendLayout();
            // 
            // checkEdit_RequestByAuthCheck
            // 
            this.checkEdit_RequestByAuthCheck.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.checkEdit_RequestByAuthCheck.DataBindings.Add(new Binding("EditValue", this.settingPropertyBindingSource, "UseAuthCheck", true));
            this.checkEdit_RequestByAuthCheck.Enabled = false;
            this.checkEdit_RequestByAuthCheck.Location = new Point(21, 106);
            this.checkEdit_RequestByAuthCheck.Margin = new Padding(3, 3, 3, 4);
            this.checkEdit_RequestByAuthCheck.Name = "checkEdit_RequestByAuthCheck";
            this.checkEdit_RequestByAuthCheck.Properties.Caption = "Authentifizierungs-Check verwenden";
            this.checkEdit_RequestByAuthCheck.Size = new System.Drawing.Size(230, 19);
            this.checkEdit_RequestByAuthCheck.TabIndex = 7;
            this.checkEdit_RequestByAuthCheck.CheckedChanged += new System.EventHandler(this.setEditEnabled);
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelControl5.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl5.Location = new Point(3, 3);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(216, 20);
            this.labelControl5.TabIndex = 0;
            this.labelControl5.Text = "Abfrageintervall:";
            // 
            // checkEdit_MailSheet
            // 
            this.checkEdit_MailSheet.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.checkEdit_MailSheet.DataBindings.Add(new Binding("EditValue", this.settingPropertyBindingSource, "MailSheetSync", true));
            this.checkEdit_MailSheet.Location = new Point(3, 29);
            this.checkEdit_MailSheet.Name = "checkEdit_MailSheet";
            this.checkEdit_MailSheet.Properties.Caption = "LPSA: Mail-Bestelldatei einlesen";
            this.checkEdit_MailSheet.Size = new System.Drawing.Size(314, 19);
            this.checkEdit_MailSheet.TabIndex = 2;
            this.checkEdit_MailSheet.CheckedChanged += new System.EventHandler(this.setEditEnabled);
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelControl4.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl4.Enabled = false;
            this.labelControl4.Location = new Point(21, 54);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(198, 20);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "Password";
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelControl3.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl3.Enabled = false;
            this.labelControl3.Location = new Point(21, 80);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(198, 20);
            this.labelControl3.TabIndex = 5;
            this.labelControl3.Text = "Check-Code:";
            // 
            // textEdit_Password
            // 
            this.textEdit_Password.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.textEdit_Password.DataBindings.Add(new Binding("EditValue", this.settingPropertyBindingSource, "ArchivePassword", true));
            this.textEdit_Password.Enabled = false;
            this.textEdit_Password.Location = new Point(225, 54);
            this.textEdit_Password.Name = "textEdit_Password";
            this.textEdit_Password.Size = new System.Drawing.Size(92, 20);
            this.textEdit_Password.TabIndex = 4;
            // 
            // textEdit_Code
            // 
            this.textEdit_Code.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.textEdit_Code.DataBindings.Add(new Binding("EditValue", this.settingPropertyBindingSource, "AuthCheckCode", true));
            this.textEdit_Code.Enabled = false;
            this.textEdit_Code.Location = new Point(225, 80);
            this.textEdit_Code.Name = "textEdit_Code";
            this.textEdit_Code.Size = new System.Drawing.Size(92, 20);
            this.textEdit_Code.TabIndex = 6;
            // 
            // checkEdit_ArchiveMail
            // 
            this.checkEdit_ArchiveMail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.checkEdit_ArchiveMail.DataBindings.Add(new Binding("EditValue", this.settingPropertyBindingSource, "ArchiveMailsPersistently", true));
            this.checkEdit_ArchiveMail.Location = new Point(3, 163);
            this.checkEdit_ArchiveMail.Margin = new Padding(3, 8, 3, 3);
            this.checkEdit_ArchiveMail.Name = "checkEdit_ArchiveMail";
            this.checkEdit_ArchiveMail.Properties.Caption = "Mail-Bestelldatei archivieren";
            this.checkEdit_ArchiveMail.Size = new System.Drawing.Size(314, 19);
            this.checkEdit_ArchiveMail.TabIndex = 11;
            // 
            // lookUpEdit_Period
            // 
            this.lookUpEdit_Period.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lookUpEdit_Period.DataBindings.Add(new Binding("EditValue", this.settingPropertyBindingSource, "MailSheetSyncPeriod", true));
            this.lookUpEdit_Period.Location = new Point(225, 3);
            this.lookUpEdit_Period.Name = "lookUpEdit_Period";
            this.lookUpEdit_Period.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_Period.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Time", "Zeit")});
            this.lookUpEdit_Period.Properties.DisplayMember = "Time";
            this.lookUpEdit_Period.Properties.NullText = "";
            this.lookUpEdit_Period.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.lookUpEdit_Period.Properties.ShowFooter = false;
            this.lookUpEdit_Period.Properties.ShowHeader = false;
            this.lookUpEdit_Period.Properties.ValueMember = "Value";
            this.lookUpEdit_Period.Size = new System.Drawing.Size(92, 20);
            this.lookUpEdit_Period.TabIndex = 1;
            // 
            // checkEdit_LastDateOfOrder
            // 
            this.checkEdit_LastDateOfOrder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.checkEdit_LastDateOfOrder.DataBindings.Add(new Binding("EditValue", this.settingPropertyBindingSource, "CheckIfMailSheetUpToDate", true));
            this.checkEdit_LastDateOfOrder.Enabled = false;
            this.checkEdit_LastDateOfOrder.Location = new Point(21, 132);
            this.checkEdit_LastDateOfOrder.Margin = new Padding(3, 3, 3, 4);
            this.checkEdit_LastDateOfOrder.Name = "checkEdit_LastDateOfOrder";
            this.checkEdit_LastDateOfOrder.Properties.Caption = "Bestelldatei bei Verarbeitung auf Aktualität prüfen (ansonsten älteste Datei)";
            this.checkEdit_LastDateOfOrder.Size = new System.Drawing.Size(230, 19);
            this.checkEdit_LastDateOfOrder.TabIndex = 9;
            // 
            // checkEdit_SendArtNr
            // 
            this.checkEdit_SendArtNr.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.checkEdit_SendArtNr.DataBindings.Add(new Binding("EditValue", this.settingPropertyBindingSource, "SendArtNr", true));
            this.checkEdit_SendArtNr.Location = new Point(3, 193);
            this.checkEdit_SendArtNr.Margin = new Padding(3, 8, 3, 3);
            this.checkEdit_SendArtNr.Name = "checkEdit_SendArtNr";
            this.checkEdit_SendArtNr.Properties.Caption = "Daten in Standardlieferformat senden (ArtNr statt VStNr)";
            this.checkEdit_SendArtNr.Size = new System.Drawing.Size(314, 19);
            this.checkEdit_SendArtNr.TabIndex = 12;
            // 
            // numUpDown_LastDateOfOrder
            // 
            this.numUpDown_LastDateOfOrder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.numUpDown_LastDateOfOrder.DataBindings.Add(new Binding("EditValue", this.settingPropertyBindingSource, "MailSheetMaxAgeDays", true));
            this.numUpDown_LastDateOfOrder.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numUpDown_LastDateOfOrder.Location = new Point(257, 106);
            this.numUpDown_LastDateOfOrder.Name = "numUpDown_LastDateOfOrder";
            this.numUpDown_LastDateOfOrder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numUpDown_LastDateOfOrder.Properties.IsFloatValue = false;
            this.numUpDown_LastDateOfOrder.Properties.Mask.EditMask = "N00";
            this.numUpDown_LastDateOfOrder.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.numUpDown_LastDateOfOrder.Properties.MaxLength = 3;
            this.numUpDown_LastDateOfOrder.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numUpDown_LastDateOfOrder.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDown_LastDateOfOrder.Size = new System.Drawing.Size(60, 20);
            this.numUpDown_LastDateOfOrder.TabIndex = 8;
            // 
            // numUpDown_DaysToBackup
            // 
            this.numUpDown_DaysToBackup.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.numUpDown_DaysToBackup.DataBindings.Add(new Binding("EditValue", this.settingPropertyBindingSource, "DaysToArchiveMails", true));
            this.numUpDown_DaysToBackup.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUpDown_DaysToBackup.Location = new Point(257, 132);
            this.numUpDown_DaysToBackup.Name = "numUpDown_DaysToBackup";
            this.numUpDown_DaysToBackup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numUpDown_DaysToBackup.Properties.IsFloatValue = false;
            this.numUpDown_DaysToBackup.Properties.Mask.EditMask = "N00";
            this.numUpDown_DaysToBackup.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.numUpDown_DaysToBackup.Properties.MaxLength = 4;
            this.numUpDown_DaysToBackup.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numUpDown_DaysToBackup.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numUpDown_DaysToBackup.Size = new System.Drawing.Size(60, 20);
            this.numUpDown_DaysToBackup.TabIndex = 10;
            // 
            // ModComImportSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.checkEdit_SendArtNr);
            this.Controls.Add(this.checkEdit_ArchiveMail);
            this.Controls.Add(this.numUpDown_DaysToBackup);
            this.Controls.Add(this.checkEdit_LastDateOfOrder);
            this.Controls.Add(this.numUpDown_LastDateOfOrder);
            this.Controls.Add(this.checkEdit_RequestByAuthCheck);
            this.Controls.Add(this.textEdit_Code);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.textEdit_Password);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.checkEdit_MailSheet);
            this.Controls.Add(this.lookUpEdit_Period);
            this.Controls.Add(this.labelControl5);
            this.Name = "ComImportSheet";
            this.Size = new System.Drawing.Size(320, 215);
            this.Text = "COM-Import (LPSA/OrderRessource)";
            this.Load += new EventHandler(this.ModComImportSheet_Load);
            ((ISupportInitialize)this.settingPropertyBindingSource).EndInit();
            this.checkEdit_RequestByAuthCheck.Properties.EndInit();
            this.checkEdit_MailSheet.Properties.EndInit();
            this.textEdit_Password.Properties.EndInit();
            this.textEdit_Code.Properties.EndInit();
            this.checkEdit_ArchiveMail.Properties.EndInit();
            this.lookUpEdit_Period.Properties.EndInit();
            this.checkEdit_LastDateOfOrder.Properties.EndInit();
            this.checkEdit_SendArtNr.Properties.EndInit();
            this.numUpDown_LastDateOfOrder.Properties.EndInit();
            this.numUpDown_DaysToBackup.Properties.EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
