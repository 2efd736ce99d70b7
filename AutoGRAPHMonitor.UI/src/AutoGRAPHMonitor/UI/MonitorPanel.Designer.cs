namespace AutoGRAPHMonitor.UI {

    partial class MonitorPanel {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitorPanel));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar_tools = new DevExpress.XtraBars.Bar();
            this.bi_start = new DevExpress.XtraBars.BarButtonItem();
            this.bi_stop = new DevExpress.XtraBars.BarButtonItem();
            this.bi_from = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.bi_to = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemDateEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.si_interval = new DevExpress.XtraBars.BarStaticItem();
            this.cb_use_error = new DevExpress.XtraBars.BarCheckItem();
            this.cb_use_greater = new DevExpress.XtraBars.BarCheckItem();
            this.cb_use_info = new DevExpress.XtraBars.BarCheckItem();
            this.bi_alert = new DevExpress.XtraBars.BarButtonItem();
            this.bar_status = new DevExpress.XtraBars.Bar();
            this.si_queueevents = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar2 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.si_queuemails = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar3 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.pg_events = new DevExpress.XtraTab.XtraTabPage();
            this.eventGrid = new AutoGRAPHMonitor.UI.UC_EventGrid();
            this.pg_devevents = new DevExpress.XtraTab.XtraTabPage();
            this.deEvents = new AutoGRAPHMonitor.UI.UC_EventGrid();
            this.timerOneSec = new System.Windows.Forms.Timer();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon();
            this.alertControl = new AutoGRAPHMonitor.UI.CustomAlertControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.pg_events.SuspendLayout();
            this.pg_devevents.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar_tools,
            this.bar_status});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bi_start,
            this.bi_stop,
            this.bi_from,
            this.bi_to,
            this.si_queueevents,
            this.cb_use_error,
            this.cb_use_greater,
            this.cb_use_info,
            this.si_interval,
            this.si_queuemails,
            this.bi_alert});
            this.barManager.MaxItemId = 17;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1,
            this.repositoryItemDateEdit1,
            this.repositoryItemDateEdit2,
            this.repositoryItemProgressBar2,
            this.repositoryItemRadioGroup1,
            this.repositoryItemProgressBar3});
            this.barManager.StatusBar = this.bar_status;
            // 
            // bar_tools
            // 
            this.bar_tools.BarName = StringResourceCache.LookupString(14900);
            this.bar_tools.DockCol = 0;
            this.bar_tools.DockRow = 0;
            this.bar_tools.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar_tools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bi_start),
            new DevExpress.XtraBars.LinkPersistInfo(this.bi_stop),
            new DevExpress.XtraBars.LinkPersistInfo(this.bi_from, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bi_to),
            new DevExpress.XtraBars.LinkPersistInfo(this.si_interval),
            new DevExpress.XtraBars.LinkPersistInfo(this.cb_use_error),
            new DevExpress.XtraBars.LinkPersistInfo(this.cb_use_greater),
            new DevExpress.XtraBars.LinkPersistInfo(this.cb_use_info),
            new DevExpress.XtraBars.LinkPersistInfo(this.bi_alert)});
            this.bar_tools.OptionsBar.AllowQuickCustomization = false;
            this.bar_tools.OptionsBar.DrawDragBorder = false;
            this.bar_tools.OptionsBar.UseWholeRow = true;
            this.bar_tools.Text = StringResourceCache.LookupString(14900);
            // 
            // bi_start
            // 
            this.bi_start.Caption = StringResourceCache.LookupString(15026);
            this.bi_start.Id = 1;
            this.bi_start.Name = StringResourceCache.LookupString(15035);
            this.bi_start.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.onStartClick);
            // 
            // bi_stop
            // 
            this.bi_stop.Caption = StringResourceCache.LookupString(14599);
            this.bi_stop.Enabled = false;
            this.bi_stop.Id = 2;
            this.bi_stop.Name = StringResourceCache.LookupString(14594);
            this.bi_stop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.onStopClick);
            // 
            // bi_from
            // 
            this.bi_from.Caption = StringResourceCache.LookupString(14618);
            this.bi_from.Edit = this.repositoryItemDateEdit1;
            this.bi_from.EditValue = new System.DateTime(2015, 11, 4, 0, 26, 35, 102);
            this.bi_from.EditWidth = 89;
            this.bi_from.Enabled = false;
            this.bi_from.Id = 3;
            this.bi_from.Name = StringResourceCache.LookupString(14898);
            this.bi_from.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.bi_from.EditValueChanged += new System.EventHandler(this.onRemakeSchemeClick);
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Name = StringResourceCache.LookupString(14856);
            // 
            // bi_to
            // 
            this.bi_to.Caption = StringResourceCache.LookupString(14864);
            this.bi_to.Edit = this.repositoryItemDateEdit2;
            this.bi_to.EditValue = new System.DateTime(2015, 11, 4, 0, 27, 3, 810);
            this.bi_to.EditWidth = 83;
            this.bi_to.Enabled = false;
            this.bi_to.Id = 4;
            this.bi_to.Name = StringResourceCache.LookupString(14764);
            this.bi_to.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.bi_to.EditValueChanged += new System.EventHandler(this.onRemakeSchemeClick);
            // 
            // repositoryItemDateEdit2
            // 
            this.repositoryItemDateEdit2.AutoHeight = false;
            this.repositoryItemDateEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit2.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit2.Name = StringResourceCache.LookupString(14957);
            // 
            // si_interval
            // 
            this.si_interval.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.si_interval.Caption = StringResourceCache.LookupString(14965);
            this.si_interval.Enabled = false;
            this.si_interval.Id = 13;
            this.si_interval.Name = StringResourceCache.LookupString(14942);
            // 
            // cb_use_error
            // 
            this.cb_use_error.BindableChecked = true;
            this.cb_use_error.Caption = StringResourceCache.LookupString(15017);
            this.cb_use_error.Checked = true;
            this.cb_use_error.Id = 8;
            this.cb_use_error.Name = StringResourceCache.LookupString(15295);
            this.cb_use_error.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.onUseSeveritiesChanged);
            // 
            // cb_use_greater
            // 
            this.cb_use_greater.BindableChecked = true;
            this.cb_use_greater.Caption = StringResourceCache.LookupString(15240);
            this.cb_use_greater.Checked = true;
            this.cb_use_greater.Id = 9;
            this.cb_use_greater.Name = StringResourceCache.LookupString(15232);
            this.cb_use_greater.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.onUseSeveritiesChanged);
            // 
            // cb_use_info
            // 
            this.cb_use_info.BindableChecked = true;
            this.cb_use_info.Caption = StringResourceCache.LookupString(14984);
            this.cb_use_info.Checked = true;
            this.cb_use_info.Id = 10;
            this.cb_use_info.Name = StringResourceCache.LookupString(14982);
            this.cb_use_info.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.onUseSeveritiesChanged);
            // 
            // bi_alert
            // 
            this.bi_alert.Caption = StringResourceCache.LookupString(14992);
            this.bi_alert.Id = 16;
            this.bi_alert.Name = StringResourceCache.LookupString(15073);
            this.bi_alert.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bi_alert.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.onAlertClick);
            // 
            // bar_status
            // 
            this.bar_status.BarName = StringResourceCache.LookupString(15014);
            this.bar_status.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar_status.DockCol = 0;
            this.bar_status.DockRow = 0;
            this.bar_status.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar_status.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.si_queueevents),
            new DevExpress.XtraBars.LinkPersistInfo(this.si_queuemails)});
            this.bar_status.OptionsBar.AllowQuickCustomization = false;
            this.bar_status.OptionsBar.DrawDragBorder = false;
            this.bar_status.OptionsBar.UseWholeRow = true;
            this.bar_status.Text = StringResourceCache.LookupString(15014);
            // 
            // si_queueevents
            // 
            this.si_queueevents.Caption = StringResourceCache.LookupString(14693);
            this.si_queueevents.Edit = this.repositoryItemProgressBar2;
            this.si_queueevents.EditWidth = 250;
            this.si_queueevents.Id = 6;
            this.si_queueevents.Name = StringResourceCache.LookupString(14715);
            this.si_queueevents.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.si_queueevents.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositoryItemProgressBar2
            // 
            this.repositoryItemProgressBar2.Maximum = 30;
            this.repositoryItemProgressBar2.Name = StringResourceCache.LookupString(14667);
            this.repositoryItemProgressBar2.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            // 
            // si_queuemails
            // 
            this.si_queuemails.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.si_queuemails.Caption = StringResourceCache.LookupString(15096);
            this.si_queuemails.Edit = this.repositoryItemProgressBar3;
            this.si_queuemails.EditWidth = 132;
            this.si_queuemails.Id = 14;
            this.si_queuemails.Name = StringResourceCache.LookupString(15052);
            this.si_queuemails.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.si_queuemails.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositoryItemProgressBar3
            // 
            this.repositoryItemProgressBar3.Maximum = 10;
            this.repositoryItemProgressBar3.Name = StringResourceCache.LookupString(15069);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(925, 29);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 526);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(925, 25);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 497);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(925, 29);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 497);
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = StringResourceCache.LookupString(15221);
            // 
            // repositoryItemRadioGroup1
            // 
            this.repositoryItemRadioGroup1.Name = StringResourceCache.LookupString(15198);
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 29);
            this.tabControl.Name = StringResourceCache.LookupString(15264);
            this.tabControl.SelectedTabPage = this.pg_events;
            this.tabControl.Size = new System.Drawing.Size(925, 497);
            this.tabControl.TabIndex = 6;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pg_events,
            this.pg_devevents});
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.onTabPageChanged);
            // 
            // pg_events
            // 
            this.pg_events.Controls.Add(this.eventGrid);
            this.pg_events.Name = StringResourceCache.LookupString(14630);
            this.pg_events.Size = new System.Drawing.Size(919, 469);
            this.pg_events.Text = StringResourceCache.LookupString(14651);
            // 
            // eventGrid
            // 
            this.eventGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eventGrid.Location = new System.Drawing.Point(0, 0);
            this.eventGrid.Name = StringResourceCache.LookupString(14640);
            this.eventGrid.Size = new System.Drawing.Size(919, 469);
            this.eventGrid.TabIndex = 0;
            // 
            // pg_devevents
            // 
            this.pg_devevents.Controls.Add(this.deEvents);
            this.pg_devevents.Name = StringResourceCache.LookupString(15345);
            this.pg_devevents.Size = new System.Drawing.Size(919, 469);
            this.pg_devevents.Text = StringResourceCache.LookupString(15301);
            // 
            // deEvents
            // 
            this.deEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deEvents.Location = new System.Drawing.Point(0, 0);
            this.deEvents.Name = StringResourceCache.LookupString(15325);
            this.deEvents.Size = new System.Drawing.Size(919, 469);
            this.deEvents.TabIndex = 0;
            // 
            // timerOneSec
            // 
            this.timerOneSec.Interval = 150;
            this.timerOneSec.Tick += new System.EventHandler(this.timerOneSec_Tick);
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResourceCache.LookupString(15340))));
            this.notifyIcon.Text = StringResourceCache.LookupString(15356);
            // 
            // alertControl
            // 
            this.alertControl.AutoHeight = true;
            // 
            // MonitorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = StringResourceCache.LookupString(15315);
            this.Size = new System.Drawing.Size(925, 551);
            this.Text = StringResourceCache.LookupString(14886);
            this.Load += new System.EventHandler(this.onLoad);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.pg_events.ResumeLayout(false);
            this.pg_devevents.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar bar_tools;
        private DevExpress.XtraBars.Bar bar_status;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem bi_start;
        private DevExpress.XtraBars.BarButtonItem bi_stop;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage pg_events;
        private DevExpress.XtraTab.XtraTabPage pg_devevents;
        private DevExpress.XtraBars.BarEditItem bi_from;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraBars.BarEditItem bi_to;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit2;
        private UC_EventGrid eventGrid;
        private UC_EventGrid deEvents;
        private DevExpress.XtraBars.BarEditItem si_queueevents;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar2;
        private System.Windows.Forms.Timer timerOneSec;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup1;
        private DevExpress.XtraBars.BarCheckItem cb_use_error;
        private DevExpress.XtraBars.BarCheckItem cb_use_greater;
        private DevExpress.XtraBars.BarCheckItem cb_use_info;
        private DevExpress.XtraBars.BarStaticItem si_interval;
        private DevExpress.XtraBars.BarEditItem si_queuemails;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar3;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private CustomAlertControl alertControl;
        private DevExpress.XtraBars.BarButtonItem bi_alert;
    }
}
