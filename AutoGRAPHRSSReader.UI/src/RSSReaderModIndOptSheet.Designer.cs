using System.ComponentModel;

namespace AutoGRAPHRSSReader.UI
{
    partial class RSSReaderModIndOptSheet
    {
        private IContainer components;
        private DevExpress.XtraEditors.LabelControl labelControlCheckInterval;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCheckInterval;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private DevExpress.XtraEditors.TextEdit textEditUrl;
        private DevExpress.XtraEditors.LabelControl labelControlUrl;
        private DevExpress.XtraEditors.CheckEdit checkEditExactTime;

        [AGInterfaces.Translatable]
        public AGInterfaces.LookUpEditItem[] CheckIntervalComboBoxItems =
        {
            new AGInterfaces.LookUpEditItem(3600, "per hour"),
            new AGInterfaces.LookUpEditItem(7200, "per 2 hours"),
            new AGInterfaces.LookUpEditItem(10800, "per 3 hours"),
            new AGInterfaces.LookUpEditItem(14400, "per 4 hours"),
            new AGInterfaces.LookUpEditItem(21600, "per 6 hours"),
            new AGInterfaces.LookUpEditItem(43200, "per 12 hours"),
            new AGInterfaces.LookUpEditItem(86400, "per day")
        };
        
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            labelControlCheckInterval = new DevExpress.XtraEditors.LabelControl();
            lookUpEditCheckInterval = new DevExpress.XtraEditors.LookUpEdit();
            folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            textEditUrl = new DevExpress.XtraEditors.TextEdit();
            labelControlUrl = new DevExpress.XtraEditors.LabelControl();
            checkEditExactTime = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)bindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lookUpEditCheckInterval.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditUrl.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditExactTime.Properties).BeginInit();
            SuspendLayout();
            // 
            // labelControlCheckInterval
            // 
            labelControlCheckInterval.Location = new System.Drawing.Point(3, 48);
            labelControlCheckInterval.Name = "labelControlCheckInterval";
            labelControlCheckInterval.Size = new System.Drawing.Size(127, 13);
            labelControlCheckInterval.TabIndex = 1;
            labelControlCheckInterval.Text = "RSS Channel check interval:";
            // 
            // lookUpEditCheckInterval
            // 
            lookUpEditCheckInterval.Cursor = System.Windows.Forms.Cursors.Default;
            lookUpEditCheckInterval.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bindingSource, "CheckInterval", true));
            lookUpEditCheckInterval.Location = new System.Drawing.Point(3, 67);
            lookUpEditCheckInterval.Name = "lookUpEditCheckInterval";
            lookUpEditCheckInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            lookUpEditCheckInterval.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Value") });
            lookUpEditCheckInterval.Properties.DisplayMember = "Display";
            lookUpEditCheckInterval.Properties.ValueMember = "Value";
            lookUpEditCheckInterval.Size = new System.Drawing.Size(127, 20);
            lookUpEditCheckInterval.TabIndex = 2;
            // 
            // textEditUrl
            // 
            textEditUrl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textEditUrl.Location = new System.Drawing.Point(4, 22);
            textEditUrl.Name = "textEditDir";
            textEditUrl.Size = new System.Drawing.Size(340, 20);
            textEditUrl.TabIndex = 3;
            // 
            // labelControlUrl
            // 
            labelControlUrl.Location = new System.Drawing.Point(4, 3);
            labelControlUrl.Name = "labelControlUrl";
            labelControlUrl.Size = new System.Drawing.Size(71, 13);
            labelControlUrl.TabIndex = 4;
            labelControlUrl.Text = "RSS Channel:";
            // 
            // checkEditExactTime
            // 
            checkEditExactTime.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            checkEditExactTime.EditValue = true;
            checkEditExactTime.Location = new System.Drawing.Point(1, 93);
            checkEditExactTime.Name = "checkEditExactTime";
            checkEditExactTime.Properties.Caption = "Show exact publication date";
            checkEditExactTime.Size = new System.Drawing.Size(343, 19);
            checkEditExactTime.TabIndex = 6;
            // 
            // RSSReaderModIndOptSheet
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(checkEditExactTime);
            Controls.Add(labelControlUrl);
            Controls.Add(textEditUrl);
            Controls.Add(lookUpEditCheckInterval);
            Controls.Add(labelControlCheckInterval);
            Name = "RSSReaderModIndOptSheet";
            Size = new System.Drawing.Size(347, 123);
            Text = "RSSReaderSettings";
            SetControlSettings += RSSReaderModIndOptSheet_SetControlSettings;
            GetControlSettings += RSSReaderModIndOptSheet_GetControlSettings;
            Load += RSSReaderModIndOptSheet_Load;
            ((System.ComponentModel.ISupportInitialize)bindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)lookUpEditCheckInterval.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditUrl.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditExactTime.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
