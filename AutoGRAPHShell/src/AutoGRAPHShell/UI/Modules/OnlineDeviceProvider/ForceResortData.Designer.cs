using AutoGRAPHShell.UI.StartForm;
using AutoGRAPHShell.UI;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
	partial class ForceResortData
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ForceResortData));
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.dgdData = new DevExpress.XtraGrid.GridControl();
            this.gvData = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.bbgSelect = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgcSelect = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.rciSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.bgcName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bgcNumber = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.grdNew = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgcNData = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bgcNMemories = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bgcNPointers = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.grdOld = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgcSData = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bgcSMemories = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.prgDatasetProcessing = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.btnStop = new DevExpress.XtraEditors.SimpleButton();
            this.btnSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnUnselectAll = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgdData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rciSelect)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(484, 387);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(60, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "OK";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // dgdData
            // 
            this.dgdData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgdData.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgdData.Location = new System.Drawing.Point(0, 0);
            this.dgdData.MainView = this.gvData;
            this.dgdData.Name = "dgdData";
            this.dgdData.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rciSelect});
            this.dgdData.Size = new System.Drawing.Size(619, 378);
            this.dgdData.TabIndex = 1;
            this.dgdData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvData});
            // 
            // gvData
            // 
            this.gvData.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.bbgSelect,
            this.grdNew,
            this.grdOld});
            this.gvData.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.bgcName,
            this.bgcNumber,
            this.bgcNData,
            this.bgcNMemories,
            this.bgcSMemories,
            this.bgcSData,
            this.bgcNPointers,
            this.bgcSelect});
            this.gvData.GridControl = this.dgdData;
            this.gvData.Name = "gvData";
            this.gvData.OptionsView.ColumnAutoWidth = true;
            this.gvData.OptionsView.ShowDetailButtons = false;
            this.gvData.OptionsView.ShowGroupPanel = false;
            this.gvData.OptionsView.ShowIndicator = false;
            this.gvData.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.ForceResortData_CustomDrawCell);
            // 
            // bbgSelect
            // 
            this.bbgSelect.Caption = "$Product";
            this.bbgSelect.Columns.Add(this.bgcSelect);
            this.bbgSelect.Columns.Add(this.bgcName);
            this.bbgSelect.Columns.Add(this.bgcNumber);
            this.bbgSelect.Name = "bbgSelect";
            this.bbgSelect.VisibleIndex = 0;
            this.bbgSelect.Width = 228;
            // 
            // bgcSelect
            // 
            this.bgcSelect.Caption = "Select";
            this.bgcSelect.ColumnEdit = this.rciSelect;
            this.bgcSelect.FieldName = "Checked";
            this.bgcSelect.Name = "bgcSelect";
            this.bgcSelect.OptionsColumn.FixedWidth = true;
            this.bgcSelect.OptionsColumn.ShowCaption = false;
            this.bgcSelect.Visible = true;
            this.bgcSelect.Width = 26;
            // 
            // rciSelect
            // 
            this.rciSelect.AutoHeight = false;
            this.rciSelect.Caption = "Check";
            this.rciSelect.Name = "rciSelect";
            // 
            // bgcName
            // 
            this.bgcName.Caption = "$Device";
            this.bgcName.FieldName = "Name";
            this.bgcName.Name = "bgcName";
            this.bgcName.OptionsColumn.AllowEdit = false;
            this.bgcName.OptionsColumn.ReadOnly = true;
            this.bgcName.Visible = true;
            this.bgcName.Width = 127;
            // 
            // bgcNumber
            // 
            this.bgcNumber.AppearanceCell.Options.UseTextOptions = true;
            this.bgcNumber.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.bgcNumber.Caption = "%SN";
            this.bgcNumber.FieldName = "Serial";
            this.bgcNumber.Name = "bgcNumber";
            this.bgcNumber.OptionsColumn.AllowEdit = false;
            this.bgcNumber.OptionsColumn.FixedWidth = true;
            this.bgcNumber.OptionsColumn.ReadOnly = true;
            this.bgcNumber.Visible = true;
            // 
            // grdNew
            // 
            this.grdNew.Caption = "$NewState";
            this.grdNew.Columns.Add(this.bgcNData);
            this.grdNew.Columns.Add(this.bgcNMemories);
            this.grdNew.Columns.Add(this.bgcNPointers);
            this.grdNew.Name = "grdNew";
            this.grdNew.OptionsBand.FixedWidth = true;
            this.grdNew.VisibleIndex = 1;
            this.grdNew.Width = 245;
            // 
            // bgcNData
            // 
            this.bgcNData.AppearanceCell.Options.UseTextOptions = true;
            this.bgcNData.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bgcNData.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.bgcNData.AppearanceHeader.Options.UseTextOptions = true;
            this.bgcNData.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bgcNData.Caption = "gridBandColumn1";
            this.bgcNData.DisplayFormat.FormatString = "MM.dd.yyyy";
            this.bgcNData.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.bgcNData.FieldName = "UData";
            this.bgcNData.Name = "bgcNData";
            this.bgcNData.OptionsColumn.AllowEdit = false;
            this.bgcNData.OptionsColumn.FixedWidth = true;
            this.bgcNData.OptionsColumn.ReadOnly = true;
            this.bgcNData.Visible = true;
            this.bgcNData.Width = 80;
            // 
            // bgcNMemories
            // 
            this.bgcNMemories.AppearanceCell.Options.UseTextOptions = true;
            this.bgcNMemories.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bgcNMemories.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.bgcNMemories.AppearanceHeader.Options.UseTextOptions = true;
            this.bgcNMemories.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bgcNMemories.Caption = "Memories";
            this.bgcNMemories.FieldName = "UFiles";
            this.bgcNMemories.Name = "bgcNMemories";
            this.bgcNMemories.OptionsColumn.AllowEdit = false;
            this.bgcNMemories.OptionsColumn.FixedWidth = true;
            this.bgcNMemories.OptionsColumn.ReadOnly = true;
            this.bgcNMemories.Visible = true;
            this.bgcNMemories.Width = 45;
            // 
            // bgcNPointers
            // 
            this.bgcNPointers.AppearanceCell.Options.UseTextOptions = true;
            this.bgcNPointers.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.bgcNPointers.Caption = "Pointers";
            this.bgcNPointers.FieldName = "ULast";
            this.bgcNPointers.Name = "bgcNPointers";
            this.bgcNPointers.OptionsColumn.AllowEdit = false;
            this.bgcNPointers.OptionsColumn.FixedWidth = true;
            this.bgcNPointers.OptionsColumn.ReadOnly = true;
            this.bgcNPointers.Visible = true;
            this.bgcNPointers.Width = 120;
            // 
            // grdOld
            // 
            this.grdOld.Caption = "$OldState";
            this.grdOld.Columns.Add(this.bgcSData);
            this.grdOld.Columns.Add(this.bgcSMemories);
            this.grdOld.Name = "grdOld";
            this.grdOld.OptionsBand.FixedWidth = true;
            this.grdOld.VisibleIndex = 2;
            this.grdOld.Width = 125;
            // 
            // bgcSData
            // 
            this.bgcSData.AppearanceCell.Options.UseTextOptions = true;
            this.bgcSData.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bgcSData.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.bgcSData.AppearanceHeader.Options.UseTextOptions = true;
            this.bgcSData.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bgcSData.Caption = "gridBandColumn1";
            this.bgcSData.DisplayFormat.FormatString = "MM.dd.yyyy";
            this.bgcSData.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.bgcSData.FieldName = "SData";
            this.bgcSData.Name = "bgcSData";
            this.bgcSData.OptionsColumn.AllowEdit = false;
            this.bgcSData.OptionsColumn.FixedWidth = true;
            this.bgcSData.OptionsColumn.ReadOnly = true;
            this.bgcSData.Visible = true;
            this.bgcSData.Width = 80;
            // 
            // bgcSMemories
            // 
            this.bgcSMemories.AppearanceCell.Options.UseTextOptions = true;
            this.bgcSMemories.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bgcSMemories.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.bgcSMemories.AppearanceHeader.Options.UseTextOptions = true;
            this.bgcSMemories.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bgcSMemories.Caption = "Memories";
            this.bgcSMemories.FieldName = "SFiles";
            this.bgcSMemories.Name = "bgcSMemories";
            this.bgcSMemories.OptionsColumn.AllowEdit = false;
            this.bgcSMemories.OptionsColumn.FixedWidth = true;
            this.bgcSMemories.OptionsColumn.ReadOnly = true;
            this.bgcSMemories.Visible = true;
            this.bgcSMemories.Width = 45;
            // 
            // prgDatasetProcessing
            // 
            this.prgDatasetProcessing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prgDatasetProcessing.Location = new System.Drawing.Point(191, 387);
            this.prgDatasetProcessing.Name = "prgDatasetProcessing";
            this.prgDatasetProcessing.Size = new System.Drawing.Size(133, 23);
            this.prgDatasetProcessing.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.prgDatasetProcessing.TabIndex = 2;
            this.prgDatasetProcessing.Visible = false;
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblStatus.Location = new System.Drawing.Point(331, 392);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(147, 13);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.Text = "Active comparator: ";
            this.lblStatus.Visible = false;
            // 
            // btnStop
            // 
            this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStop.Location = new System.Drawing.Point(550, 387);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(60, 23);
            this.btnStop.TabIndex = 4;
            this.btnStop.Text = "Cancel";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectAll.Location = new System.Drawing.Point(8, 387);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(89, 23);
            this.btnSelectAll.TabIndex = 5;
            this.btnSelectAll.Text = "$SelectAll";
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectorAction_Click);
            // 
            // btnUnselectAll
            // 
            this.btnUnselectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUnselectAll.Location = new System.Drawing.Point(96, 387);
            this.btnUnselectAll.Name = "btnUnselectAll";
            this.btnUnselectAll.Size = new System.Drawing.Size(89, 23);
            this.btnUnselectAll.TabIndex = 6;
            this.btnUnselectAll.Text = "$Unselect";
            this.btnUnselectAll.Click += new System.EventHandler(this.btnSelectorAction_Click);
            // 
            // ForceResortData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(619, 419);
            this.Controls.Add(this.btnUnselectAll);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.prgDatasetProcessing);
            this.Controls.Add(this.dgdData);
            this.Controls.Add(this.btnSave);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(606, 450);
            this.Name = "ForceResortData";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Data base";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ForceResortData_FormClosing);
            this.Load += new System.EventHandler(this.ForceResortData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgdData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rciSelect)).EndInit();
            this.ResumeLayout(false);

		}

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraGrid.GridControl dgdData;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gvData;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgcName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgcNPointers;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgcNMemories;
        private System.Windows.Forms.ProgressBar prgDatasetProcessing;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private DevExpress.XtraEditors.SimpleButton btnStop;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bbgSelect;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgcSelect;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rciSelect;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand grdOld;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand grdNew;
        private DevExpress.XtraEditors.SimpleButton btnSelectAll;
        private DevExpress.XtraEditors.SimpleButton btnUnselectAll;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgcNumber;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgcSMemories;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgcSData;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgcNData;
    }
}
