namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.Tasks
{
    partial class GrpComOptTaskViolations
    {
        private System.ComponentModel.IContainer components = null;
        [AGInterfaces.Translatable]
        public string str_NewViolation = "New violation";
        [AGInterfaces.Translatable]
        public string str_Confirmation = "Confirmation";
        [AGInterfaces.Translatable]
        public string str_AreYouSure = "Are you sure you want to delete the current violation?";

        private readonly System.Collections.Generic.List<DevExpress.XtraLayout.LayoutControlGroup> layoutControlGroups = new System.Collections.Generic.List<DevExpress.XtraLayout.LayoutControlGroup>();

        private DevExpress.XtraLayout.LayoutControl layoutControlTopLevel;
        private DevExpress.XtraEditors.PanelControl panelControlTopButton;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
        private DevExpress.XtraEditors.PanelControl panelControlMain;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupTopLevel;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMainLevel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTopLevel;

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
            this.layoutControlTopLevel = new DevExpress.XtraLayout.LayoutControl();
            this.panelControlTopButton = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.panelControlMain = new DevExpress.XtraEditors.PanelControl();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroupControlMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupTopLevel = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemMainLevel = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTopLevel = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTopLevel)).BeginInit();
            this.layoutControlTopLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTopButton)).BeginInit();
            this.panelControlTopButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).BeginInit();
            this.panelControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupControlMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTopLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMainLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTopLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlTopLevel
            // 
            this.layoutControlTopLevel.Controls.Add(this.panelControlTopButton);
            this.layoutControlTopLevel.Controls.Add(this.panelControlMain);
            this.layoutControlTopLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlTopLevel.Location = new System.Drawing.Point(0, 0);
            this.layoutControlTopLevel.Name = "layoutControlTopLevel";
            this.layoutControlTopLevel.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(936, 203, 632, 532);
            this.layoutControlTopLevel.Root = this.layoutControlGroupTopLevel;
            this.layoutControlTopLevel.Size = new System.Drawing.Size(876, 545);
            this.layoutControlTopLevel.TabIndex = 1;
            // 
            // panelControlTopButton
            // 
            this.panelControlTopButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlTopButton.Controls.Add(this.simpleButtonAdd);
            this.panelControlTopButton.Location = new System.Drawing.Point(2, 2);
            this.panelControlTopButton.Name = "panelControlTopButton";
            this.panelControlTopButton.Size = new System.Drawing.Size(872, 26);
            this.panelControlTopButton.TabIndex = 9;
            // 
            // simpleButtonAdd
            // 
            this.simpleButtonAdd.Location = new System.Drawing.Point(5, 1);
            this.simpleButtonAdd.Name = "simpleButtonAdd";
            this.simpleButtonAdd.Size = new System.Drawing.Size(128, 23);
            this.simpleButtonAdd.TabIndex = 0;
            this.simpleButtonAdd.Text = "Add Violation";
            this.simpleButtonAdd.Click += new System.EventHandler(this.OnClickSimpleButtonAdd);
            // 
            // panelControlMain
            // 
            this.panelControlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlMain.Controls.Add(this.layoutControlMain);
            this.panelControlMain.Location = new System.Drawing.Point(2, 32);
            this.panelControlMain.Name = "panelControlMain";
            this.panelControlMain.Size = new System.Drawing.Size(872, 511);
            this.panelControlMain.TabIndex = 6;
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupControlMain;
            this.layoutControlMain.Size = new System.Drawing.Size(872, 511);
            this.layoutControlMain.TabIndex = 0;
            // 
            // layoutControlGroupControlMain
            // 
            this.layoutControlGroupControlMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroupControlMain.GroupBordersVisible = false;
            this.layoutControlGroupControlMain.Name = "Root";
            this.layoutControlGroupControlMain.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupControlMain.Size = new System.Drawing.Size(872, 511);
            this.layoutControlGroupControlMain.TextVisible = false;
            // 
            // layoutControlGroupTopLevel
            // 
            this.layoutControlGroupTopLevel.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroupTopLevel.GroupBordersVisible = false;
            this.layoutControlGroupTopLevel.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupMain});
            this.layoutControlGroupTopLevel.Name = "Root";
            this.layoutControlGroupTopLevel.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            this.layoutControlGroupTopLevel.Size = new System.Drawing.Size(876, 545);
            this.layoutControlGroupTopLevel.TextVisible = false;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.AppearanceGroup.Font = new System.Drawing.Font("FontName", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlGroupMain.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroupMain.ExpandButtonVisible = true;
            this.layoutControlGroupMain.ExpandOnDoubleClick = true;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemMainLevel,
            this.layoutControlItemTopLevel});
            this.layoutControlGroupMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupMain.Name = "layoutControlGroup1";
            this.layoutControlGroupMain.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlGroupMain.Size = new System.Drawing.Size(876, 545);
            this.layoutControlGroupMain.Text = "Violations";
            // 
            // layoutControlItemMainLevel
            // 
            this.layoutControlItemMainLevel.Control = this.panelControlMain;
            this.layoutControlItemMainLevel.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItemMainLevel.Name = "layoutControlItem2";
            this.layoutControlItemMainLevel.Size = new System.Drawing.Size(876, 515);
            this.layoutControlItemMainLevel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemMainLevel.TextVisible = false;
            // 
            // layoutControlItemTopLevel
            // 
            this.layoutControlItemTopLevel.Control = this.panelControlTopButton;
            this.layoutControlItemTopLevel.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemTopLevel.MaxSize = new System.Drawing.Size(0, 30);
            this.layoutControlItemTopLevel.MinSize = new System.Drawing.Size(5, 30);
            this.layoutControlItemTopLevel.Name = "layoutControlItemTopButton";
            this.layoutControlItemTopLevel.Size = new System.Drawing.Size(876, 30);
            this.layoutControlItemTopLevel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemTopLevel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemTopLevel.TextVisible = false;
            // 
            // GrpComOptTaskViolations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlTopLevel);
            this.Name = "TaskViolations";
            this.SettingsGroupIndex = 2;
            this.Size = new System.Drawing.Size(876, 545);
            this.Text = "Violations";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OnSetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OnGetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTopLevel)).EndInit();
            this.layoutControlTopLevel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTopButton)).EndInit();
            this.panelControlTopButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).EndInit();
            this.panelControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupControlMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTopLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMainLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTopLevel)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
