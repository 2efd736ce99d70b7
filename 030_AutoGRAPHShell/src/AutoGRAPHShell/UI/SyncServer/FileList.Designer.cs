using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.SyncServer
{
    partial class FileList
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.srvBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gcSyncActive = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gcSRV_NAME = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gcSRV_LEN = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gcSRV_UPDATED = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gcSRV_UPLOADED = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.locBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gcLOCAL_LENGTH = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gcLOCAL_UPDATED = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControl.DataSource = this.bindingSource;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl1";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit});
            this.gridControl.Size = new System.Drawing.Size(847, 357);
            this.gridControl.TabIndex = 2;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Appearance.GroupRow.Options.UseTextOptions = true;
            this.gridView.Appearance.GroupRow.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.gridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.srvBand,
            this.locBand});
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.gcSyncActive,
            this.gcSRV_NAME,
            this.gcSRV_LEN,
            this.gcSRV_UPDATED,
            this.gcSRV_UPLOADED,
            this.gcLOCAL_LENGTH,
            this.gcLOCAL_UPDATED});
            this.gridView.GridControl = this.gridControl;
            this.gridView.GroupRowHeight = 24;
            this.gridView.LevelIndent = 0;
            this.gridView.Name = "gridView1";
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridView.OptionsCustomization.AllowBandMoving = false;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsView.ColumnAutoWidth = true;
            this.gridView.OptionsView.ShowDetailButtons = false;
            this.gridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.RowHeight = 22;
            this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnCustomDrawCell);
            this.gridView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.OnCustomDrawColumnHeader);
            this.gridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnCellValueChanging);
            this.gridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RefreshCheckHeader);
            // 
            // srvBand
            // 
            this.srvBand.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.srvBand.AppearanceHeader.Options.UseFont = true;
            this.srvBand.AppearanceHeader.Options.UseTextOptions = true;
            this.srvBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.srvBand.Caption = "Latest From Server";
            this.srvBand.Columns.Add(this.gcSyncActive);
            this.srvBand.Columns.Add(this.gcSRV_NAME);
            this.srvBand.Columns.Add(this.gcSRV_LEN);
            this.srvBand.Columns.Add(this.gcSRV_UPDATED);
            this.srvBand.Columns.Add(this.gcSRV_UPLOADED);
            this.srvBand.Name = "SRVBand";
            this.srvBand.VisibleIndex = 0;
            this.srvBand.Width = 650;
            // 
            // gcSyncActive
            // 
            this.gcSyncActive.ColumnEdit = this.repositoryItemCheckEdit;
            this.gcSyncActive.FieldName = "SyncActive";
            this.gcSyncActive.Name = "SyncActive";
            this.gcSyncActive.OptionsColumn.AllowMove = false;
            this.gcSyncActive.OptionsColumn.AllowSize = false;
            this.gcSyncActive.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcSyncActive.OptionsColumn.FixedWidth = true;
            this.gcSyncActive.OptionsColumn.ShowCaption = false;
            this.gcSyncActive.OptionsFilter.AllowAutoFilter = false;
            this.gcSyncActive.OptionsFilter.AllowFilter = false;
            this.gcSyncActive.Visible = true;
            this.gcSyncActive.Width = 32;
            // 
            // repositoryItemCheckEdit
            // 
            this.repositoryItemCheckEdit.AutoHeight = false;
            this.repositoryItemCheckEdit.Caption = "Check";
            this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit.EditValueChanged += new System.EventHandler(this.RefreshCheckHeader);
            // 
            // gcSRV_NAME
            // 
            this.gcSRV_NAME.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.gcSRV_NAME.AppearanceCell.Options.UseFont = true;
            this.gcSRV_NAME.AppearanceHeader.Options.UseTextOptions = true;
            this.gcSRV_NAME.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcSRV_NAME.Caption = "File";
            this.gcSRV_NAME.FieldName = "FileName";
            this.gcSRV_NAME.Name = "FileName";
            this.gcSRV_NAME.OptionsColumn.AllowEdit = false;
            this.gcSRV_NAME.OptionsColumn.AllowFocus = false;
            this.gcSRV_NAME.OptionsColumn.ReadOnly = true;
            this.gcSRV_NAME.Visible = true;
            this.gcSRV_NAME.Width = 263;
            // 
            // gcSRV_LEN
            // 
            this.gcSRV_LEN.AppearanceCell.Options.UseTextOptions = true;
            this.gcSRV_LEN.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcSRV_LEN.AppearanceHeader.Options.UseTextOptions = true;
            this.gcSRV_LEN.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcSRV_LEN.Caption = "Length";
            this.gcSRV_LEN.FieldName = "FileLength";
            this.gcSRV_LEN.Name = "FileLength";
            this.gcSRV_LEN.OptionsColumn.AllowEdit = false;
            this.gcSRV_LEN.OptionsColumn.AllowFocus = false;
            this.gcSRV_LEN.OptionsColumn.FixedWidth = true;
            this.gcSRV_LEN.OptionsColumn.ReadOnly = true;
            this.gcSRV_LEN.Visible = true;
            this.gcSRV_LEN.Width = 85;
            // 
            // gcSRV_UPDATED
            // 
            this.gcSRV_UPDATED.AppearanceCell.Options.UseTextOptions = true;
            this.gcSRV_UPDATED.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcSRV_UPDATED.AppearanceHeader.Options.UseTextOptions = true;
            this.gcSRV_UPDATED.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcSRV_UPDATED.Caption = "File Date";
            this.gcSRV_UPDATED.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.gcSRV_UPDATED.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gcSRV_UPDATED.FieldName = "UpdTime";
            this.gcSRV_UPDATED.Name = "gcSRV_UPDATED";
            this.gcSRV_UPDATED.OptionsColumn.AllowEdit = false;
            this.gcSRV_UPDATED.OptionsColumn.AllowFocus = false;
            this.gcSRV_UPDATED.OptionsColumn.FixedWidth = true;
            this.gcSRV_UPDATED.OptionsColumn.ReadOnly = true;
            this.gcSRV_UPDATED.Visible = true;
            this.gcSRV_UPDATED.Width = 135;
            // 
            // gcSRV_UPLOADED
            // 
            this.gcSRV_UPLOADED.AppearanceCell.Options.UseTextOptions = true;
            this.gcSRV_UPLOADED.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcSRV_UPLOADED.AppearanceHeader.Options.UseTextOptions = true;
            this.gcSRV_UPLOADED.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcSRV_UPLOADED.Caption = "Uploaded";
            this.gcSRV_UPLOADED.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.gcSRV_UPLOADED.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gcSRV_UPLOADED.FieldName = "UploadTime";
            this.gcSRV_UPLOADED.Name = "gcSRV_UPLOADED";
            this.gcSRV_UPLOADED.OptionsColumn.AllowEdit = false;
            this.gcSRV_UPLOADED.OptionsColumn.AllowFocus = false;
            this.gcSRV_UPLOADED.OptionsColumn.FixedWidth = true;
            this.gcSRV_UPLOADED.OptionsColumn.ReadOnly = true;
            this.gcSRV_UPLOADED.Visible = true;
            this.gcSRV_UPLOADED.Width = 135;
            // 
            // locBand
            // 
            this.locBand.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.locBand.AppearanceHeader.Options.UseFont = true;
            this.locBand.AppearanceHeader.Options.UseTextOptions = true;
            this.locBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.locBand.Caption = "Local Source File";
            this.locBand.Columns.Add(this.gcLOCAL_LENGTH);
            this.locBand.Columns.Add(this.gcLOCAL_UPDATED);
            this.locBand.Name = "LOCBand";
            this.locBand.OptionsBand.FixedWidth = true;
            this.locBand.VisibleIndex = 1;
            this.locBand.Width = 220;
            // 
            // gcLOCAL_LENGTH
            // 
            this.gcLOCAL_LENGTH.AppearanceCell.Options.UseTextOptions = true;
            this.gcLOCAL_LENGTH.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcLOCAL_LENGTH.AppearanceHeader.Options.UseTextOptions = true;
            this.gcLOCAL_LENGTH.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcLOCAL_LENGTH.Caption = "Length";
            this.gcLOCAL_LENGTH.FieldName = "LocalLength";
            this.gcLOCAL_LENGTH.Name = "gcLOCAL_LENGTH";
            this.gcLOCAL_LENGTH.OptionsColumn.AllowEdit = false;
            this.gcLOCAL_LENGTH.OptionsColumn.AllowFocus = false;
            this.gcLOCAL_LENGTH.OptionsColumn.FixedWidth = true;
            this.gcLOCAL_LENGTH.OptionsColumn.ReadOnly = true;
            this.gcLOCAL_LENGTH.Visible = true;
            this.gcLOCAL_LENGTH.Width = 85;
            // 
            // gcLOCAL_UPDATED
            // 
            this.gcLOCAL_UPDATED.AppearanceCell.Options.UseTextOptions = true;
            this.gcLOCAL_UPDATED.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcLOCAL_UPDATED.AppearanceHeader.Options.UseTextOptions = true;
            this.gcLOCAL_UPDATED.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcLOCAL_UPDATED.Caption = "File Date";
            this.gcLOCAL_UPDATED.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.gcLOCAL_UPDATED.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gcLOCAL_UPDATED.FieldName = "LocalDT";
            this.gcLOCAL_UPDATED.Name = "gcLOCAL_UPDATED";
            this.gcLOCAL_UPDATED.OptionsColumn.AllowEdit = false;
            this.gcLOCAL_UPDATED.OptionsColumn.AllowFocus = false;
            this.gcLOCAL_UPDATED.OptionsColumn.FixedWidth = true;
            this.gcLOCAL_UPDATED.OptionsColumn.ReadOnly = true;
            this.gcLOCAL_UPDATED.Visible = true;
            this.gcLOCAL_UPDATED.Width = 135;
            // 
            // SyncConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Name = "SyncConfigControl";
            this.Size = new System.Drawing.Size(847, 357);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GridControl gridControl;
        private RepositoryItemCheckEdit repositoryItemCheckEdit;
        private AdvBandedGridView gridView;
        private BindingSource bindingSource;
        public BandedGridColumn gcSRV_NAME;
        public BandedGridColumn gcSRV_LEN;
        public BandedGridColumn gcSRV_UPDATED;
        public BandedGridColumn gcLOCAL_LENGTH;
        public BandedGridColumn gcLOCAL_UPDATED;
        private BandedGridColumn gcSyncActive;
        private GridBand srvBand;
        public BandedGridColumn gcSRV_UPLOADED;
        private GridBand locBand;
    }
}
