namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    partial class OnlineDeviceProviderServer
    {
        private DevExpress.XtraEditors.GroupControl _contLoader;
        private DevExpress.XtraGrid.Views.Grid.GridView _gridViewLoader;
        private DevExpress.XtraGrid.Columns.GridColumn colSerial;
        private DevExpress.XtraGrid.Columns.GridColumn colCount;
        private DevExpress.XtraGrid.Columns.GridColumn colExpected;
        private DevExpress.XtraGrid.Columns.GridColumn colRecv;
        private DevExpress.XtraEditors.MemoEdit _textLog;
        private DevExpress.XtraGrid.GridControl _gridLoader;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            this._contLoader = new DevExpress.XtraEditors.GroupControl();
            this._gridLoader = new DevExpress.XtraGrid.GridControl();
            this._gridViewLoader = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRecv = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSerial = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this._textLog = new DevExpress.XtraEditors.MemoEdit();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            ((System.ComponentModel.ISupportInitialize)(this._contLoader)).BeginInit();
            this._contLoader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridLoader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridViewLoader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textLog.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _contLoader
            // 
            this._contLoader.CaptionImagePadding = new System.Windows.Forms.Padding(-8, 0, 0, 0);
            this._contLoader.Controls.Add(this._gridLoader);
            this._contLoader.Controls.Add(this.splitterControl1);
            this._contLoader.Controls.Add(this._textLog);
            this._contLoader.Dock = System.Windows.Forms.DockStyle.Fill;
            this._contLoader.Location = new System.Drawing.Point(0, 0);
            this._contLoader.Name = "_contLoader";
            this._contLoader.Size = new System.Drawing.Size(494, 373);
            this._contLoader.TabIndex = 0;
            // 
            // _gridLoader
            // 
            this._gridLoader.Cursor = System.Windows.Forms.Cursors.Default;
            this._gridLoader.Dock = System.Windows.Forms.DockStyle.Fill;
            this._gridLoader.Location = new System.Drawing.Point(2, 20);
            this._gridLoader.MainView = this._gridViewLoader;
            this._gridLoader.Name = "_gridLoader";
            this._gridLoader.Size = new System.Drawing.Size(490, 272);
            this._gridLoader.TabIndex = 0;
            this._gridLoader.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gridViewLoader});
            // 
            // _gridViewLoader
            // 
            this._gridViewLoader.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDescription,
            this.colID,
            this.colSerial,
            this.colExpected,
            this.colCount,
            this.colRecv,
            this.colPercent});
            styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.Silver;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.Column = this.colExpected;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = 0;
            this._gridViewLoader.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
            this._gridViewLoader.GridControl = this._gridLoader;
            this._gridViewLoader.Name = "_gridViewLoader";
            this._gridViewLoader.OptionsBehavior.Editable = false;
            this._gridViewLoader.OptionsBehavior.ReadOnly = true;
            this._gridViewLoader.OptionsView.ShowDetailButtons = false;
            this._gridViewLoader.OptionsView.ShowFooter = true;
            this._gridViewLoader.OptionsView.ShowGroupPanel = false;
            this._gridViewLoader.OptionsView.ShowIndicator = false;
            this._gridViewLoader.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this._gridViewLoader_CustomDrawCell);
            this._gridViewLoader.CustomDrawFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this._gridViewLoader_CustomDrawFooterCell);
            this._gridViewLoader.DoubleClick += new System.EventHandler(this._gridViewLoader_DoubleClick);
            // 
            // colID
            // 
            this.colID.Caption = "ID";
            this.colID.FieldName = "Serial";
            this.colID.Name = "colID";
            this.colID.Visible = true;
            this.colID.VisibleIndex = 5;
            this.colID.Width = 95;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Device";
            this.colDescription.FieldName = "Name";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 6;
            this.colDescription.Width = 98;
            // 
            // colCount
            // 
            this.colCount.AppearanceCell.Options.UseTextOptions = true;
            this.colCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCount.AppearanceHeader.Options.UseTextOptions = true;
            this.colCount.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.colCount.Caption = "Count";
            this.colCount.FieldName = "RecvTotal";
            this.colCount.Name = "colCount";
            this.colCount.OptionsColumn.FixedWidth = true;
            this.colCount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom)});
            this.colCount.Visible = true;
            this.colCount.VisibleIndex = 2;
            this.colCount.Width = 65;
            // 
            // colRecv
            // 
            this.colRecv.AppearanceCell.Options.UseTextOptions = true;
            this.colRecv.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colRecv.AppearanceHeader.Options.UseTextOptions = true;
            this.colRecv.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colRecv.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.colRecv.Caption = "Received";
            this.colRecv.DisplayFormat.FormatString = "{0:f0}";
            this.colRecv.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colRecv.FieldName = "Recv";
            this.colRecv.Name = "colRecv";
            this.colRecv.OptionsColumn.FixedWidth = true;
            this.colRecv.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Recv", "{0:f0}")});
            this.colRecv.Visible = true;
            this.colRecv.VisibleIndex = 3;
            this.colRecv.Width = 70;
            // 
            // colSerial
            // 
            this.colSerial.Caption = "Serial";
            this.colSerial.FieldName = "Serial";
            this.colSerial.Name = "colSerial";
            this.colSerial.OptionsColumn.FixedWidth = true;
            this.colSerial.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count)});
            this.colSerial.Visible = true;
            this.colSerial.VisibleIndex = 0;
            this.colSerial.Width = 80;
            // 
            // colExpected
            // 
            this.colExpected.AppearanceCell.Options.UseTextOptions = true;
            this.colExpected.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colExpected.AppearanceHeader.Options.UseTextOptions = true;
            this.colExpected.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.colExpected.Caption = "Expected";
            this.colExpected.DisplayFormat.FormatString = "{0:f0}";
            this.colExpected.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colExpected.FieldName = "Expected";
            this.colExpected.Name = "colExpected";
            this.colExpected.OptionsColumn.FixedWidth = true;
            this.colExpected.Visible = true;
            this.colExpected.VisibleIndex = 1;
            this.colExpected.Width = 60;
            // 
            // _textLog
            // 
            this._textLog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._textLog.Location = new System.Drawing.Point(2, 297);
            this._textLog.Name = "_textLog";
            this._textLog.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._textLog.Properties.Appearance.Options.UseFont = true;
            this._textLog.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._textLog.Properties.ReadOnly = true;
            this._textLog.Properties.UseReadOnlyAppearance = false;
            this._textLog.Size = new System.Drawing.Size(490, 74);
            this._textLog.TabIndex = 1;
            // 
            // splitterControl1
            // 
            this.splitterControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterControl1.Location = new System.Drawing.Point(2, 292);
            this.splitterControl1.MinExtra = 40;
            this.splitterControl1.MinSize = 40;
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(490, 5);
            this.splitterControl1.TabIndex = 15;
            this.splitterControl1.TabStop = false;
            // 
            // colPercent
            // 
            this.colPercent.AppearanceCell.Options.UseTextOptions = true;
            this.colPercent.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.colPercent.Caption = "";
            this.colPercent.Name = "colPercent";
            this.colPercent.OptionsColumn.FixedWidth = true;
            this.colPercent.Visible = true;
            this.colPercent.VisibleIndex = 4;
            this.colPercent.Width = 22;
            // 
            //OnlineDeviceProviderServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._contLoader);
            this.Name = "OnlineDeviceProviderServer";
            this.Size = new System.Drawing.Size(494, 373);
            this.Load += new System.EventHandler(this.OnOnlineDeviceProviderServer_Load);
            ((System.ComponentModel.ISupportInitialize)(this._contLoader)).EndInit();
            this._contLoader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._gridLoader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridViewLoader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textLog.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.Columns.GridColumn colPercent;
    }
}
