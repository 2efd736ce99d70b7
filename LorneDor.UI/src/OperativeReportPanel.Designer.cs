namespace LorneDor.UI
{
    partial class OperativeReportPanel
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperativeReportPanel));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            FastReport.Design.DesignerSettings designerSettings1 = new FastReport.Design.DesignerSettings();
            FastReport.Design.DesignerRestrictions designerRestrictions1 = new FastReport.Design.DesignerRestrictions();
            FastReport.Export.Email.EmailSettings emailSettings1 = new FastReport.Export.Email.EmailSettings();
            FastReport.PreviewSettings previewSettings1 = new FastReport.PreviewSettings();
            FastReport.ReportSettings reportSettings1 = new FastReport.ReportSettings();
            this.fastReportPreviewControl1 = new FastReport.Preview.PreviewControl();
            this.fr = new FastReport.Report();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.treeListLookUpEdit1 = new DevExpress.XtraEditors.TreeListLookUpEdit();
            this.treeListLookUpEdit1TreeList = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.backgroundWorkerWithToken1 = new AGInterfaces.UI.BackgroundWorkerWithToken();
            this.fReportSettings = new FastReport.EnvironmentSettings();
            ((System.ComponentModel.ISupportInitialize)(this.moduleComponent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1TreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // fastReportPreviewControl1
            // 
            this.fastReportPreviewControl1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.fastReportPreviewControl1.Buttons = ((FastReport.PreviewButtons)((((((((((FastReport.PreviewButtons.Print | FastReport.PreviewButtons.Open) 
            | FastReport.PreviewButtons.Save) 
            | FastReport.PreviewButtons.Email) 
            | FastReport.PreviewButtons.Find) 
            | FastReport.PreviewButtons.Zoom) 
            | FastReport.PreviewButtons.PageSetup) 
            | FastReport.PreviewButtons.Watermark) 
            | FastReport.PreviewButtons.Navigator))));
            this.fastReportPreviewControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fastReportPreviewControl1.Font = new System.Drawing.Font(ResourceStringTable.GetString(29993), 8F);
            this.fastReportPreviewControl1.Location = new System.Drawing.Point(0, 52);
            this.fastReportPreviewControl1.Name = ResourceStringTable.GetString(29986);
            this.fastReportPreviewControl1.PageOffset = new System.Drawing.Point(10, 10);
            this.fastReportPreviewControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.fastReportPreviewControl1.SaveInitialDirectory = null;
            this.fastReportPreviewControl1.Size = new System.Drawing.Size(506, 354);
            this.fastReportPreviewControl1.TabIndex = 0;
            this.fastReportPreviewControl1.UIStyle = FastReport.Utils.UIStyle.Office2007Silver;
            // 
            // fr
            // 
            this.fr.NeedRefresh = false;
            this.fr.ReportResourceString = resources.GetString(ResourceStringTable.GetString(29671));
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.spinEdit1);
            this.panelControl1.Controls.Add(this.progressBarControl1);
            this.panelControl1.Controls.Add(this.checkEdit1);
            this.panelControl1.Controls.Add(this.checkEdit2);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.treeListLookUpEdit1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = ResourceStringTable.GetString(29960);
            this.panelControl1.Size = new System.Drawing.Size(506, 52);
            this.panelControl1.TabIndex = 1;
            // 
            // spinEdit1
            // 
            this.spinEdit1.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEdit1.Enabled = false;
            this.spinEdit1.Location = new System.Drawing.Point(217, 28);
            this.spinEdit1.Name = ResourceStringTable.GetString(30010);
            this.spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEdit1.Properties.IsFloatValue = false;
            this.spinEdit1.Properties.Mask.EditMask = ResourceStringTable.GetString(30005);
            this.spinEdit1.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinEdit1.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEdit1.Properties.NullText = ResourceStringTable.GetString(29600);
            this.spinEdit1.Size = new System.Drawing.Size(68, 20);
            this.spinEdit1.TabIndex = 20;
            this.spinEdit1.EditValueChanged += new System.EventHandler(this.spinEdit1_EditValueChanged);
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Location = new System.Drawing.Point(291, 6);
            this.progressBarControl1.Name = ResourceStringTable.GetString(29606);
            this.progressBarControl1.Properties.Maximum = 1000;
            this.progressBarControl1.Size = new System.Drawing.Size(130, 18);
            this.progressBarControl1.TabIndex = 19;
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(291, 28);
            this.checkEdit1.Name = ResourceStringTable.GetString(29737);
            this.checkEdit1.Properties.Caption = ResourceStringTable.GetString(29733);
            this.checkEdit1.Size = new System.Drawing.Size(137, 19);
            this.checkEdit1.TabIndex = 18;
            this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // checkEdit2
            // 
            this.checkEdit2.Location = new System.Drawing.Point(5, 28);
            this.checkEdit2.Name = ResourceStringTable.GetString(29899);
            this.checkEdit2.Properties.Caption = ResourceStringTable.GetString(29946);
            this.checkEdit2.Size = new System.Drawing.Size(206, 19);
            this.checkEdit2.TabIndex = 17;
            this.checkEdit2.CheckedChanged += new System.EventHandler(this.checkEdit2_CheckedChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(5, 8);
            this.labelControl1.Name = ResourceStringTable.GetString(29982);
            this.labelControl1.Size = new System.Drawing.Size(37, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = ResourceStringTable.GetString(29843);
            // 
            // treeListLookUpEdit1
            // 
            this.treeListLookUpEdit1.Location = new System.Drawing.Point(69, 5);
            this.treeListLookUpEdit1.Name = ResourceStringTable.GetString(29802);
            this.treeListLookUpEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, false, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, ResourceStringTable.GetString(29779), null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, ResourceStringTable.GetString(29773), null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.treeListLookUpEdit1.Properties.DisplayMember = ResourceStringTable.GetString(29821);
            this.treeListLookUpEdit1.Properties.KeyMember = ResourceStringTable.GetString(29642);
            this.treeListLookUpEdit1.Properties.NullText = "";
            this.treeListLookUpEdit1.Properties.ShowFooter = false;
            this.treeListLookUpEdit1.Properties.TreeList = this.treeListLookUpEdit1TreeList;
            this.treeListLookUpEdit1.Properties.ValueMember = ResourceStringTable.GetString(29642);
            this.treeListLookUpEdit1.Size = new System.Drawing.Size(216, 20);
            this.treeListLookUpEdit1.TabIndex = 0;
            this.treeListLookUpEdit1.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonPressed);
            this.treeListLookUpEdit1.EditValueChanged += new System.EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
            // 
            // treeListLookUpEdit1TreeList
            // 
            this.treeListLookUpEdit1TreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.treeListLookUpEdit1TreeList.KeyFieldName = ResourceStringTable.GetString(29642);
            this.treeListLookUpEdit1TreeList.Location = new System.Drawing.Point(0, 0);
            this.treeListLookUpEdit1TreeList.Name = ResourceStringTable.GetString(29633);
            this.treeListLookUpEdit1TreeList.OptionsBehavior.AutoChangeParent = false;
            this.treeListLookUpEdit1TreeList.OptionsBehavior.AutoPopulateColumns = false;
            this.treeListLookUpEdit1TreeList.OptionsBehavior.Editable = false;
            this.treeListLookUpEdit1TreeList.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.treeListLookUpEdit1TreeList.OptionsBehavior.ReadOnly = true;
            this.treeListLookUpEdit1TreeList.OptionsCustomization.AllowBandMoving = false;
            this.treeListLookUpEdit1TreeList.OptionsCustomization.AllowBandResizing = false;
            this.treeListLookUpEdit1TreeList.OptionsCustomization.AllowColumnMoving = false;
            this.treeListLookUpEdit1TreeList.OptionsCustomization.AllowColumnResizing = false;
            this.treeListLookUpEdit1TreeList.OptionsCustomization.AllowQuickHideColumns = false;
            this.treeListLookUpEdit1TreeList.OptionsCustomization.ShowBandsInCustomizationForm = false;
            this.treeListLookUpEdit1TreeList.OptionsLayout.AddNewColumns = false;
            this.treeListLookUpEdit1TreeList.OptionsMenu.EnableColumnMenu = false;
            this.treeListLookUpEdit1TreeList.OptionsMenu.EnableFooterMenu = false;
            this.treeListLookUpEdit1TreeList.OptionsMenu.ShowAutoFilterRowItem = false;
            this.treeListLookUpEdit1TreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListLookUpEdit1TreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.treeListLookUpEdit1TreeList.OptionsView.ShowColumns = false;
            this.treeListLookUpEdit1TreeList.OptionsView.ShowHorzLines = false;
            this.treeListLookUpEdit1TreeList.OptionsView.ShowIndentAsRowStyle = true;
            this.treeListLookUpEdit1TreeList.OptionsView.ShowIndicator = false;
            this.treeListLookUpEdit1TreeList.OptionsView.ShowVertLines = false;
            this.treeListLookUpEdit1TreeList.Size = new System.Drawing.Size(400, 200);
            this.treeListLookUpEdit1TreeList.TabIndex = 0;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = ResourceStringTable.GetString(29835);
            this.treeListColumn1.FieldName = ResourceStringTable.GetString(29821);
            this.treeListColumn1.Name = ResourceStringTable.GetString(29831);
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // backgroundWorkerWithToken1
            // 
            this.backgroundWorkerWithToken1.WorkerReportsProgress = true;
            this.backgroundWorkerWithToken1.WorkerSupportsCancellation = true;
            this.backgroundWorkerWithToken1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerWithToken1_DoWork);
            this.backgroundWorkerWithToken1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.fr_ProgressChanged);
            this.backgroundWorkerWithToken1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.fr_RunWorkerCompleted);
            // 
            // fReportSettings
            // 
            designerSettings1.ApplicationConnection = null;
            designerSettings1.DefaultFont = new System.Drawing.Font(ResourceStringTable.GetString(29677), 10F);
            designerSettings1.Icon = null;
            designerSettings1.Restrictions = designerRestrictions1;
            designerSettings1.ShowInTaskbar = true;
            designerSettings1.Text = "";
            this.fReportSettings.DesignerSettings = designerSettings1;
            emailSettings1.Address = "";
            emailSettings1.Host = "";
            emailSettings1.MessageTemplate = "";
            emailSettings1.Name = "";
            emailSettings1.Password = "";
            emailSettings1.UserName = "";
            this.fReportSettings.EmailSettings = emailSettings1;
            previewSettings1.Buttons = ((FastReport.PreviewButtons)((((((((((((FastReport.PreviewButtons.Print | FastReport.PreviewButtons.Open) 
            | FastReport.PreviewButtons.Save) 
            | FastReport.PreviewButtons.Email) 
            | FastReport.PreviewButtons.Find) 
            | FastReport.PreviewButtons.Zoom) 
            | FastReport.PreviewButtons.Outline) 
            | FastReport.PreviewButtons.Edit) 
            | FastReport.PreviewButtons.Watermark) 
            | FastReport.PreviewButtons.Navigator) 
            | FastReport.PreviewButtons.Close))));
            previewSettings1.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStringTable.GetString(29703))));
            previewSettings1.SaveInitialDirectory = null;
            previewSettings1.ShowInTaskbar = true;
            previewSettings1.Text = "";
            this.fReportSettings.PreviewSettings = previewSettings1;
            reportSettings1.ImageLocationRoot = null;
            this.fReportSettings.ReportSettings = reportSettings1;
            this.fReportSettings.UIStyle = FastReport.Utils.UIStyle.Office2007Silver;
            // 
            // OperativeReportPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fastReportPreviewControl1);
            this.Controls.Add(this.panelControl1);
            this.Name = ResourceStringTable.GetString(29873);
            this.Size = new System.Drawing.Size(506, 406);
            this.Text = ResourceStringTable.GetString(29860);
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OperativeReportPanel_GetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OperativeReportPanel_SetControlSettings);
            this.OnControlPanelVisibleChanged += new AGInterfaces.UI.OnControlPanelVisibleChangedEventHandler(this.btnReportDesign_Click);
            this.Load += new System.EventHandler(this.OperativeReportPanel_TranslateRequest);
            ((System.ComponentModel.ISupportInitialize)(this.moduleComponent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1TreeList)).EndInit();
            this.ResumeLayout(false);
        }

        private FastReport.Preview.PreviewControl fastReportPreviewControl1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TreeListLookUpEdit treeListLookUpEdit1;
        private DevExpress.XtraTreeList.TreeList treeListLookUpEdit1TreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private AGInterfaces.UI.BackgroundWorkerWithToken backgroundWorkerWithToken1;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.SpinEdit spinEdit1;
    }
}
