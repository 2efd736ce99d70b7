using AGInterfaces.UI;
using AutoGRAPHShell.Modules.TechControl;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.TechControl {

	public class TechControlModComOptSheet : ModuleControl {

		#region Variables

		private IContainer components;

		private GridView gridView1;

		private LayoutControl layoutControl;

		private TimeSpanEdit timeSpanEditUpdatePeriod;

		private CheckEdit checkEditPeriodicUpdate;

		private CheckEdit checkEditEnableService;

		private LayoutControlGroup layoutControlGroup1;

		private LayoutControlItem layoutControlItemMain;

		private EmptySpaceItem emptySpaceItemMain;

		private LayoutControlItem layoutControlItemUpdatePeriod;

		private LayoutControlItem layoutControlItemUpdatePeriodicUpdate;

		private CheckEdit checkEditAutoRefresh;

		private LayoutControlItem layoutControlItemAutoRefresh;

		#endregion Variables

		#region Constructors

		public TechControlModComOptSheet()
			: base() {
			InitializeComponent();
		}

		#endregion Constructors

		#region Methods

		private void OnGetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e) {

			ModComSettings set = e.SettingsObject as ModComSettings;
			if (set == null)
				return;

			checkEditEnableService.Checked = set.Enabled;
			checkEditPeriodicUpdate.Checked = set.PeriodicUpdate;
			checkEditAutoRefresh.Checked = !set.PeriodicUpdate;
			timeSpanEditUpdatePeriod.TimeSpan = set.UpdatePeriod;
		}

		private void OnSetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e) {

			ModComSettings set = e.SettingsObject as ModComSettings;
			if (set == null)
				return;

			set.Enabled = checkEditEnableService.Checked;
			set.PeriodicUpdate = checkEditPeriodicUpdate.Checked;
			set.UpdatePeriod = timeSpanEditUpdatePeriod.TimeSpan;
		}

		#region Events

		private void OnCheckedChangedEnableService(object sender, EventArgs e) {

			CheckEdit edit = (CheckEdit)sender;

			checkEditPeriodicUpdate.Enabled = checkEditAutoRefresh.Enabled = edit.Checked;
			timeSpanEditUpdatePeriod.Enabled = edit.Checked && checkEditPeriodicUpdate.Checked;
		}

		private void OnCheckedChangedPeriodicUpdate(object sender, EventArgs e) {

			CheckEdit edit = (CheckEdit)sender;

			checkEditAutoRefresh.CheckState = edit.Checked ? CheckState.Unchecked : CheckState.Checked;
			timeSpanEditUpdatePeriod.Enabled = checkEditEnableService.Checked && edit.Checked;
		}

		private void OnCheckedChangedAutoRefresh(object sender, EventArgs e) {

			CheckEdit edit = (CheckEdit)sender;

			checkEditPeriodicUpdate.CheckState = edit.Checked ? CheckState.Unchecked : CheckState.Checked;
			timeSpanEditUpdatePeriod.Enabled = checkEditEnableService.Checked && checkEditPeriodicUpdate.Checked;

		}

		#endregion Events

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {

			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Designer

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.checkEditAutoRefresh = new DevExpress.XtraEditors.CheckEdit();
			this.timeSpanEditUpdatePeriod = new DevExpress.XtraEditors.TimeSpanEdit();
			this.checkEditPeriodicUpdate = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditEnableService = new DevExpress.XtraEditors.CheckEdit();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItemMain = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItemMain = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItemUpdatePeriod = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemUpdatePeriodicUpdate = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemAutoRefresh = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAutoRefresh.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timeSpanEditUpdatePeriod.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPeriodicUpdate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditEnableService.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUpdatePeriod)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUpdatePeriodicUpdate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAutoRefresh)).BeginInit();
			this.SuspendLayout();
			// 
			// gridView1
			// 
			this.gridView1.Name = "gridView1";
			// 
			// layoutControl
			// 
			this.layoutControl.Controls.Add(this.checkEditAutoRefresh);
			this.layoutControl.Controls.Add(this.timeSpanEditUpdatePeriod);
			this.layoutControl.Controls.Add(this.checkEditPeriodicUpdate);
			this.layoutControl.Controls.Add(this.checkEditEnableService);
			this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl.Location = new System.Drawing.Point(0, 0);
			this.layoutControl.Name = "layoutControl";
			this.layoutControl.Root = this.layoutControlGroup1;
			this.layoutControl.Size = new System.Drawing.Size(388, 261);
			this.layoutControl.TabIndex = 7;
			// 
			// checkEditAutoRefresh
			// 
			this.checkEditAutoRefresh.Location = new System.Drawing.Point(2, 49);
			this.checkEditAutoRefresh.Name = "checkEditAutoRefresh";
			this.checkEditAutoRefresh.Properties.Caption = "Automatyczne odświeżanie po analizie bufora";
			this.checkEditAutoRefresh.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Inactive;
			this.checkEditAutoRefresh.Size = new System.Drawing.Size(384, 19);
			this.checkEditAutoRefresh.StyleController = this.layoutControl;
			this.checkEditAutoRefresh.TabIndex = 9;
			this.checkEditAutoRefresh.CheckedChanged += new System.EventHandler(this.OnCheckedChangedAutoRefresh);
			// 
			// timeSpanEditUpdatePeriod
			// 
			this.timeSpanEditUpdatePeriod.EditValue = System.TimeSpan.Parse("00:00:28.3010000");
			this.timeSpanEditUpdatePeriod.Location = new System.Drawing.Point(290, 25);
			this.timeSpanEditUpdatePeriod.Name = "timeSpanEditUpdatePeriod";
			this.timeSpanEditUpdatePeriod.Properties.AllowEditSeconds = false;
			this.timeSpanEditUpdatePeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.timeSpanEditUpdatePeriod.Properties.Mask.EditMask = "HH:mm";
			this.timeSpanEditUpdatePeriod.Properties.TouchUIMinValue = new System.DateTime(((long)(0)));
			this.timeSpanEditUpdatePeriod.Properties.TouchUIMaxValue = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
			this.timeSpanEditUpdatePeriod.Size = new System.Drawing.Size(96, 20);
			this.timeSpanEditUpdatePeriod.StyleController = this.layoutControl;
			this.timeSpanEditUpdatePeriod.TabIndex = 8;
			// 
			// checkEditPeriodicUpdate
			// 
			this.checkEditPeriodicUpdate.Location = new System.Drawing.Point(2, 25);
			this.checkEditPeriodicUpdate.Name = "checkEditPeriodicUpdate";
			this.checkEditPeriodicUpdate.Properties.Caption = "Odświeżanie okresowe";
			this.checkEditPeriodicUpdate.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Inactive;
			this.checkEditPeriodicUpdate.Size = new System.Drawing.Size(284, 19);
			this.checkEditPeriodicUpdate.StyleController = this.layoutControl;
			this.checkEditPeriodicUpdate.TabIndex = 7;
			this.checkEditPeriodicUpdate.CheckedChanged += new System.EventHandler(this.OnCheckedChangedPeriodicUpdate);
			// 
			// checkEditEnableService
			// 
			this.checkEditEnableService.Location = new System.Drawing.Point(2, 2);
			this.checkEditEnableService.Name = "checkEditEnableService";
			this.checkEditEnableService.Properties.Caption = "Uruchamianie usługi komunikacji z obiektem";
			this.checkEditEnableService.Size = new System.Drawing.Size(384, 19);
			this.checkEditEnableService.StyleController = this.layoutControl;
			this.checkEditEnableService.TabIndex = 5;
			this.checkEditEnableService.CheckedChanged += new System.EventHandler(this.OnCheckedChangedEnableService);
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemMain,
            this.emptySpaceItemMain,
            this.layoutControlItemUpdatePeriod,
            this.layoutControlItemUpdatePeriodicUpdate,
            this.layoutControlItemAutoRefresh});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup1.Size = new System.Drawing.Size(388, 261);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItemMain
			// 
			this.layoutControlItemMain.Control = this.checkEditEnableService;
			this.layoutControlItemMain.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItemMain.Name = "layoutControlItemMain";
			this.layoutControlItemMain.Size = new System.Drawing.Size(388, 23);
			this.layoutControlItemMain.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemMain.TextVisible = false;
			// 
			// emptySpaceItemMain
			// 
			this.emptySpaceItemMain.AllowHotTrack = false;
			this.emptySpaceItemMain.Location = new System.Drawing.Point(0, 70);
			this.emptySpaceItemMain.Name = "emptySpaceItemMain";
			this.emptySpaceItemMain.Size = new System.Drawing.Size(388, 191);
			this.emptySpaceItemMain.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItemUpdatePeriod
			// 
			this.layoutControlItemUpdatePeriod.Control = this.checkEditPeriodicUpdate;
			this.layoutControlItemUpdatePeriod.Location = new System.Drawing.Point(0, 23);
			this.layoutControlItemUpdatePeriod.Name = "layoutControlItemUpdatePeriod";
			this.layoutControlItemUpdatePeriod.Size = new System.Drawing.Size(288, 24);
			this.layoutControlItemUpdatePeriod.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemUpdatePeriod.TextVisible = false;
			// 
			// layoutControlItemUpdatePeriodicUpdate
			// 
			this.layoutControlItemUpdatePeriodicUpdate.Control = this.timeSpanEditUpdatePeriod;
			this.layoutControlItemUpdatePeriodicUpdate.Location = new System.Drawing.Point(288, 23);
			this.layoutControlItemUpdatePeriodicUpdate.Name = "layoutControlItemUpdatePeriodicUpdate";
			this.layoutControlItemUpdatePeriodicUpdate.Size = new System.Drawing.Size(100, 24);
			this.layoutControlItemUpdatePeriodicUpdate.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemUpdatePeriodicUpdate.TextVisible = false;
			// 
			// layoutControlItemAutoRefresh
			// 
			this.layoutControlItemAutoRefresh.Control = this.checkEditAutoRefresh;
			this.layoutControlItemAutoRefresh.Location = new System.Drawing.Point(0, 47);
			this.layoutControlItemAutoRefresh.Name = "layoutControlItemAutoRefresh";
			this.layoutControlItemAutoRefresh.Size = new System.Drawing.Size(388, 23);
			this.layoutControlItemAutoRefresh.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemAutoRefresh.TextVisible = false;
			// 
			// TechControlModComSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl);
			this.Name = "TechControlModComSheet";
			this.Size = new System.Drawing.Size(388, 261);
			this.Text = "CommunicationService";
			this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OnSetControlSettings);
			this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OnGetControlSettings);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEditAutoRefresh.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timeSpanEditUpdatePeriod.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPeriodicUpdate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditEnableService.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUpdatePeriod)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUpdatePeriodicUpdate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAutoRefresh)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion Designer

		#endregion Methods

	}
}
