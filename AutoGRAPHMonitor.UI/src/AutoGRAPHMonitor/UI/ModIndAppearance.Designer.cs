namespace AutoGRAPHMonitor.UI {
    using System;
     using DevExpress.XtraEditors.Controls;
     using DevExpress.XtraEditors.Repository;
     using AGInterfaces;
     using DevExpress.XtraGrid.Columns;
     using AGInterfaces.UI;
    	using System.ComponentModel;
     using DevExpress.XtraLayout;
     using System.Windows.Forms;
     using DevExpress.XtraEditors;
     
    /// <summary>
    /// Represents the UserControl constituting the module's user interface.
    /// </summary>
	public partial class ModIndAppearance
     : AGInterfaces.UI.ModuleControl {
    	// UserControl overrides dispose to clean up the component list.
    	protected override void Dispose(bool disposing) {
    		if ((disposing && (components != null))) { components.Dispose(); }
    		base.Dispose(disposing);
    	}

    	// Required by the Windows Form Designer.
    	private IContainer components;

    	// NOTE: The following procedure is required by the Windows Form Designer.
    	// It can be modified using the Windows Form Designer.  
    	// Do not modify it using the code editor.
        #region Designer Generated Code
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.LayoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.chkDisableAlertSounds = new DevExpress.XtraEditors.CheckEdit();
            this.chkDisableAllAlerts = new DevExpress.XtraEditors.CheckEdit();
            this.GridControl1 = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.IndSeverityColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RepositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.IndIconColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RepositoryItemColorEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.IndSoundColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RepositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.ColorAllCellsColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RepositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.IndFlashDurationColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RepositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.LayoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.LayoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.LayoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.Timer1 = new System.Windows.Forms.Timer(this.components);
            this.trkAlarmVolume = new DevExpress.XtraEditors.TrackBarControl();
            this.LayoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControl1)).BeginInit();
            this.LayoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableAlertSounds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableAllAlerts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemColorEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkAlarmVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkAlarmVolume.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem5)).BeginInit();
            this.SuspendLayout();
            // 
            // LayoutControl1
            // 
            this.LayoutControl1.Controls.Add(this.trkAlarmVolume);
            this.LayoutControl1.Controls.Add(this.chkDisableAlertSounds);
            this.LayoutControl1.Controls.Add(this.chkDisableAllAlerts);
            this.LayoutControl1.Controls.Add(this.GridControl1);
            this.LayoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LayoutControl1.Location = new System.Drawing.Point(0, 0);
            this.LayoutControl1.Name = "LayoutControl1";
            this.LayoutControl1.Root = this.LayoutControlGroup3;
            this.LayoutControl1.Size = new System.Drawing.Size(616, 455);
            this.LayoutControl1.TabIndex = 0;
            this.LayoutControl1.Text = "LayoutControl1";
            // 
            // chkDisableAlertSounds
            // 
            this.chkDisableAlertSounds.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "DisableAlertSounds", true));
            this.chkDisableAlertSounds.Location = new System.Drawing.Point(310, 427);
            this.chkDisableAlertSounds.Name = "chkDisableAlertSounds";
            this.chkDisableAlertSounds.Properties.Caption = "Disable Alert Sounds";
            this.chkDisableAlertSounds.Size = new System.Drawing.Size(297, 19);
            this.chkDisableAlertSounds.StyleController = this.LayoutControl1;
            this.chkDisableAlertSounds.TabIndex = 48;
            this.chkDisableAlertSounds.ToolTip = "Silence all alert sounds defined for various behaviors. Alert blinking animations" +
    " will still appear, however.";
            // 
            // chkDisableAllAlerts
            // 
            this.chkDisableAllAlerts.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "DisableAllAlerts", true));
            this.chkDisableAllAlerts.Location = new System.Drawing.Point(9, 427);
            this.chkDisableAllAlerts.Name = "chkDisableAllAlerts";
            this.chkDisableAllAlerts.Properties.Caption = "Disable All Alerts";
            this.chkDisableAllAlerts.Size = new System.Drawing.Size(297, 19);
            this.chkDisableAllAlerts.StyleController = this.LayoutControl1;
            this.chkDisableAllAlerts.TabIndex = 47;
            // 
            // GridControl1
            // 
            this.GridControl1.Location = new System.Drawing.Point(2, 2);
            this.GridControl1.MainView = this.GridView1;
            this.GridControl1.Name = "GridControl1";
            this.GridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.RepositoryItemColorEdit1,
            this.RepositoryItemButtonEdit1,
            this.RepositoryItemCheckEdit1,
            this.RepositoryItemSpinEdit1,
            this.RepositoryItemImageComboBox1});
            this.GridControl1.Size = new System.Drawing.Size(612, 347);
            this.GridControl1.TabIndex = 46;
            this.GridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            // 
            // GridView1
            // 
            this.GridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.IndSeverityColumn,
            this.IndIconColumn,
            this.IndSoundColumn,
            this.ColorAllCellsColumn,
            this.IndFlashDurationColumn});
            this.GridView1.GridControl = this.GridControl1;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.OptionsView.ShowIndicator = false;
            // 
            // IndSeverityColumn
            // 
            this.IndSeverityColumn.Caption = "Severity";
            this.IndSeverityColumn.ColumnEdit = this.RepositoryItemImageComboBox1;
            this.IndSeverityColumn.FieldName = "ID";
            this.IndSeverityColumn.Name = "IndSeverityColumn";
            this.IndSeverityColumn.OptionsColumn.AllowEdit = false;
            this.IndSeverityColumn.OptionsColumn.FixedWidth = true;
            this.IndSeverityColumn.OptionsColumn.ReadOnly = true;
            this.IndSeverityColumn.Visible = true;
            this.IndSeverityColumn.VisibleIndex = 0;
            this.IndSeverityColumn.Width = 90;
            // 
            // RepositoryItemImageComboBox1
            // 
            this.RepositoryItemImageComboBox1.AutoHeight = false;
            this.RepositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.RepositoryItemImageComboBox1.Name = "RepositoryItemImageComboBox1";
            // 
            // IndIconColumn
            // 
            this.IndIconColumn.Caption = "Color";
            this.IndIconColumn.ColumnEdit = this.RepositoryItemColorEdit1;
            this.IndIconColumn.FieldName = "Background";
            this.IndIconColumn.Name = "IndIconColumn";
            this.IndIconColumn.OptionsColumn.FixedWidth = true;
            this.IndIconColumn.Visible = true;
            this.IndIconColumn.VisibleIndex = 1;
            this.IndIconColumn.Width = 130;
            // 
            // RepositoryItemColorEdit1
            // 
            this.RepositoryItemColorEdit1.AutoHeight = false;
            this.RepositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.RepositoryItemColorEdit1.Name = "RepositoryItemColorEdit1";
            this.RepositoryItemColorEdit1.ShowSystemColors = false;
            this.RepositoryItemColorEdit1.StoreColorAsInteger = true;
            // 
            // IndSoundColumn
            // 
            this.IndSoundColumn.Caption = "Sound";
            this.IndSoundColumn.ColumnEdit = this.RepositoryItemButtonEdit1;
            this.IndSoundColumn.FieldName = "SoundFile";
            this.IndSoundColumn.Name = "IndSoundColumn";
            this.IndSoundColumn.Visible = true;
            this.IndSoundColumn.VisibleIndex = 2;
            this.IndSoundColumn.Width = 172;
            // 
            // RepositoryItemButtonEdit1
            // 
            this.RepositoryItemButtonEdit1.AutoHeight = false;
            this.RepositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.RepositoryItemButtonEdit1.Name = "RepositoryItemButtonEdit1";
            this.RepositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RepositoryItemButtonEdit1_ButtonClick);
            // 
            // ColorAllCellsColumn
            // 
            this.ColorAllCellsColumn.AppearanceCell.Options.UseTextOptions = true;
            this.ColorAllCellsColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColorAllCellsColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ColorAllCellsColumn.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.ColorAllCellsColumn.Caption = "Color Cell";
            this.ColorAllCellsColumn.ColumnEdit = this.RepositoryItemCheckEdit1;
            this.ColorAllCellsColumn.FieldName = "BlinkTray";
            this.ColorAllCellsColumn.Name = "ColorAllCellsColumn";
            this.ColorAllCellsColumn.OptionsColumn.FixedWidth = true;
            this.ColorAllCellsColumn.Width = 70;
            // 
            // RepositoryItemCheckEdit1
            // 
            this.RepositoryItemCheckEdit1.AutoHeight = false;
            this.RepositoryItemCheckEdit1.Name = "RepositoryItemCheckEdit1";
            // 
            // IndFlashDurationColumn
            // 
            this.IndFlashDurationColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.IndFlashDurationColumn.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.IndFlashDurationColumn.Caption = "Flash (sec.)";
            this.IndFlashDurationColumn.ColumnEdit = this.RepositoryItemSpinEdit1;
            this.IndFlashDurationColumn.FieldName = "ShowDelay";
            this.IndFlashDurationColumn.Name = "IndFlashDurationColumn";
            this.IndFlashDurationColumn.OptionsColumn.FixedWidth = true;
            this.IndFlashDurationColumn.Width = 65;
            // 
            // RepositoryItemSpinEdit1
            // 
            this.RepositoryItemSpinEdit1.AutoHeight = false;
            this.RepositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.RepositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.RepositoryItemSpinEdit1.Name = "RepositoryItemSpinEdit1";
            // 
            // LayoutControlGroup3
            // 
            this.LayoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.LayoutControlGroup3.GroupBordersVisible = false;
            this.LayoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.LayoutControlItem2,
            this.LayoutControlGroup4,
            this.LayoutControlItem5});
            this.LayoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.LayoutControlGroup3.Name = "LayoutControlGroup3";
            this.LayoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.LayoutControlGroup3.Size = new System.Drawing.Size(616, 455);
            this.LayoutControlGroup3.TextVisible = false;
            // 
            // LayoutControlItem2
            // 
            this.LayoutControlItem2.Control = this.GridControl1;
            this.LayoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.LayoutControlItem2.Name = "LayoutControlItem2";
            this.LayoutControlItem2.Size = new System.Drawing.Size(616, 351);
            this.LayoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutControlItem2.TextVisible = false;
            // 
            // LayoutControlGroup4
            // 
            this.LayoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.LayoutControlItem4,
            this.LayoutControlItem3});
            this.LayoutControlGroup4.Location = new System.Drawing.Point(0, 400);
            this.LayoutControlGroup4.Name = "LayoutControlGroup4";
            this.LayoutControlGroup4.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.LayoutControlGroup4.Size = new System.Drawing.Size(616, 55);
            this.LayoutControlGroup4.Text = "LayoutControlGroup4";
            // 
            // LayoutControlItem4
            // 
            this.LayoutControlItem4.Control = this.chkDisableAllAlerts;
            this.LayoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.LayoutControlItem4.Name = "LayoutControlItem4";
            this.LayoutControlItem4.Size = new System.Drawing.Size(301, 23);
            this.LayoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutControlItem4.TextVisible = false;
            // 
            // LayoutControlItem3
            // 
            this.LayoutControlItem3.Control = this.chkDisableAlertSounds;
            this.LayoutControlItem3.Enabled = false;
            this.LayoutControlItem3.Location = new System.Drawing.Point(301, 0);
            this.LayoutControlItem3.Name = "LayoutControlItem3";
            this.LayoutControlItem3.Size = new System.Drawing.Size(301, 23);
            this.LayoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.LayoutControlItem3.TextVisible = false;
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.Filter = "All supported formats (*.wav;*.mp3)|*.wav;*.mp3";
            this.OpenFileDialog1.RestoreDirectory = true;
            // 
            // Timer1
            // 
            this.Timer1.Interval = 10000;
            // 
            // trkAlarmVolume
            // 
            this.trkAlarmVolume.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "AlarmVolume", true));
            this.trkAlarmVolume.Location = new System.Drawing.Point(125, 353);
            this.trkAlarmVolume.Name = "trkAlarmVolume";
            this.trkAlarmVolume.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trkAlarmVolume.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trkAlarmVolume.Properties.Maximum = 255;
            this.trkAlarmVolume.Properties.TickFrequency = 16;
            this.trkAlarmVolume.Size = new System.Drawing.Size(489, 45);
            this.trkAlarmVolume.StyleController = this.LayoutControl1;
            this.trkAlarmVolume.TabIndex = 49;
            // 
            // LayoutControlItem5
            // 
            this.LayoutControlItem5.Control = this.trkAlarmVolume;
            this.LayoutControlItem5.Location = new System.Drawing.Point(0, 351);
            this.LayoutControlItem5.Name = "LayoutControlItem5";
            this.LayoutControlItem5.Size = new System.Drawing.Size(616, 49);
            this.LayoutControlItem5.Text = "Alarm Volume:";
            this.LayoutControlItem5.TextSize = new System.Drawing.Size(120, 13);
            // 
            // ModIndAppearance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LayoutControl1);
            this.Name = "ModIndAppearance";
            this.Size = new System.Drawing.Size(616, 455);
            this.Text = "Indicator Appearance";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ModIndAppearance_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ModIndAppearance_GetControlSettings);
            this.Load += new System.EventHandler(this.ModIndAppearance_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControl1)).EndInit();
            this.LayoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableAlertSounds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableAllAlerts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemColorEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkAlarmVolume.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkAlarmVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItem5)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        [AGInterfaces.Translatable()]
            public string str_Play = "Play Sound";
            [AGInterfaces.Translatable()]
            public string str_SelectFile = "Select Sound File";
            [AGInterfaces.Translatable()]
            public LookUpEditItem[] Severity = new LookUpEditItem[] {new LookUpEditItem(0, "High"), new LookUpEditItem(1, "Medium"), new LookUpEditItem(2, "Normal")};
            
            private DevExpress.XtraLayout.LayoutControl LayoutControl1;
            private DevExpress.XtraLayout.LayoutControlGroup LayoutControlGroup3;
            private DevExpress.XtraGrid.GridControl GridControl1;
            private DevExpress.XtraGrid.Views.Grid.GridView GridView1;
            private GridColumn IndSeverityColumn;
            private RepositoryItemImageComboBox RepositoryItemImageComboBox1;
            private GridColumn IndIconColumn;
            private RepositoryItemColorEdit RepositoryItemColorEdit1;
            private GridColumn IndSoundColumn;
            private RepositoryItemButtonEdit RepositoryItemButtonEdit1;
            private GridColumn ColorAllCellsColumn;
            private RepositoryItemCheckEdit RepositoryItemCheckEdit1;
            private GridColumn IndFlashDurationColumn;
            private RepositoryItemSpinEdit RepositoryItemSpinEdit1;
            private LayoutControlItem LayoutControlItem2;
            private CheckEdit chkDisableAlertSounds;
            private CheckEdit chkDisableAllAlerts;
            private LayoutControlGroup LayoutControlGroup4;
            private LayoutControlItem LayoutControlItem4;
            private LayoutControlItem LayoutControlItem3;
            private System.Windows.Forms.OpenFileDialog OpenFileDialog1;
            private System.Windows.Forms.Timer Timer1;
            private TrackBarControl trkAlarmVolume;
            private LayoutControlItem LayoutControlItem5;
 }
}
