namespace AutoGRAPHUserPanel.UI.Form
{
    partial class ActionSettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose ();

            base.Dispose (disposing);
        }

        private void InitializeComponent ()
        {
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.lblTestingStatus = new DevExpress.XtraWaitForm.ProgressPanel();
            this.simpleButtonOpenFileDialog = new DevExpress.XtraEditors.SimpleButton();
            this.txtArguments = new DevExpress.XtraEditors.TextEdit();
            this.ckSynchronousExecution = new DevExpress.XtraEditors.CheckEdit();
            this.txtPowerShellScript = new DevExpress.XtraEditors.MemoEdit();
            this.txtActionApp = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonTest = new DevExpress.XtraEditors.SimpleButton();
            this.rgActionTypes = new DevExpress.XtraEditors.RadioGroup();
            this.layoutControlGroupRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciTestingStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpContent = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciActionTypes = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpActionSettings = new DevExpress.XtraLayout.LayoutControlGroup();
            this.grpApplication = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciActionApp = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItemApplication = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciArguments = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciOpenFileDialog = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpPowerShell = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciPowerShellScript = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSynchronousExecution = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTest = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItemBottom = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtArguments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckSynchronousExecution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPowerShellScript.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtActionApp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgActionTypes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTestingStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciActionTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpActionSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpApplication)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciActionApp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemApplication)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciArguments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOpenFileDialog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPowerShell)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPowerShellScript)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSynchronousExecution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemBottom)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.lblTestingStatus);
            this.layoutControl.Controls.Add(this.simpleButtonOpenFileDialog);
            this.layoutControl.Controls.Add(this.txtArguments);
            this.layoutControl.Controls.Add(this.ckSynchronousExecution);
            this.layoutControl.Controls.Add(this.txtPowerShellScript);
            this.layoutControl.Controls.Add(this.txtActionApp);
            this.layoutControl.Controls.Add(this.simpleButtonTest);
            this.layoutControl.Controls.Add(this.rgActionTypes);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(352, 121, 650, 400);
            this.layoutControl.Root = this.layoutControlGroupRoot;
            this.layoutControl.Size = new System.Drawing.Size(425, 418);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "";
            // 
            // lblTestingStatus
            // 
            this.lblTestingStatus.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblTestingStatus.Appearance.Options.UseBackColor = true;
            this.lblTestingStatus.BarAnimationElementThickness = 2;
            this.lblTestingStatus.Caption = "Please wait";
            this.lblTestingStatus.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTestingStatus.Description = "Click here to stop";
            this.lblTestingStatus.Location = new System.Drawing.Point(2, 398);
            this.lblTestingStatus.Name = "lblTestingStatus";
            this.lblTestingStatus.Size = new System.Drawing.Size(421, 18);
            this.lblTestingStatus.StyleController = this.layoutControl;
            this.lblTestingStatus.TabIndex = 11;
            this.lblTestingStatus.Click += new System.EventHandler(this.simpleButtonStop_Click);
            // 
            // simpleButtonOpenFileDialog
            // 
            this.simpleButtonOpenFileDialog.AutoWidthInLayoutControl = true;
            this.simpleButtonOpenFileDialog.Location = new System.Drawing.Point(390, 49);
            this.simpleButtonOpenFileDialog.Name = "simpleButtonOpenFileDialog";
            this.simpleButtonOpenFileDialog.Size = new System.Drawing.Size(21, 22);
            this.simpleButtonOpenFileDialog.StyleController = this.layoutControl;
            this.simpleButtonOpenFileDialog.TabIndex = 10;
            this.simpleButtonOpenFileDialog.Text = "...";
            this.simpleButtonOpenFileDialog.ToolTip = "Browse";
            this.simpleButtonOpenFileDialog.Click += new System.EventHandler(this.simpleButtonOpenFileDialog_Click);
            // 
            // txtArguments
            // 
            this.txtArguments.Location = new System.Drawing.Point(133, 75);
            this.txtArguments.Name = "txtArguments";
            this.txtArguments.Size = new System.Drawing.Size(278, 20);
            this.txtArguments.StyleController = this.layoutControl;
            this.txtArguments.TabIndex = 9;
            // 
            // ckSynchronousExecution
            // 
            this.ckSynchronousExecution.Location = new System.Drawing.Point(14, 135);
            this.ckSynchronousExecution.Name = "ckSynchronousExecution";
            this.ckSynchronousExecution.Properties.Caption = "Synchronous execution";
            this.ckSynchronousExecution.Size = new System.Drawing.Size(397, 19);
            this.ckSynchronousExecution.StyleController = this.layoutControl;
            this.ckSynchronousExecution.TabIndex = 8;
            this.ckSynchronousExecution.ToolTip = "Wait until the script has finished";
            // 
            // txtPowerShellScript
            // 
            this.txtPowerShellScript.Location = new System.Drawing.Point(50, 158);
            this.txtPowerShellScript.Name = "txtPowerShellScript";
            this.txtPowerShellScript.Properties.AcceptsTab = true;
            this.txtPowerShellScript.Properties.WordWrap = false;
            this.txtPowerShellScript.Size = new System.Drawing.Size(361, 198);
            this.txtPowerShellScript.StyleController = this.layoutControl;
            this.txtPowerShellScript.TabIndex = 7;
            // 
            // txtActionApp
            // 
            this.txtActionApp.Location = new System.Drawing.Point(133, 49);
            this.txtActionApp.Name = "txtActionApp";
            this.txtActionApp.Size = new System.Drawing.Size(253, 20);
            this.txtActionApp.StyleController = this.layoutControl;
            this.txtActionApp.TabIndex = 6;
            // 
            // simpleButtonTest
            // 
            this.simpleButtonTest.AutoWidthInLayoutControl = true;
            this.simpleButtonTest.Location = new System.Drawing.Point(370, 369);
            this.simpleButtonTest.Name = "simpleButtonTest";
            this.simpleButtonTest.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.simpleButtonTest.Size = new System.Drawing.Size(50, 22);
            this.simpleButtonTest.StyleController = this.layoutControl;
            this.simpleButtonTest.TabIndex = 5;
            this.simpleButtonTest.Text = "Test";
            this.simpleButtonTest.ToolTip = "Test the action";
            this.simpleButtonTest.Click += new System.EventHandler(this.simpleButtonTest_Click);
            // 
            // rgActionTypes
            // 
            this.rgActionTypes.AutoSizeInLayoutControl = true;
            this.rgActionTypes.Location = new System.Drawing.Point(69, 5);
            this.rgActionTypes.Name = "rgActionTypes";
            this.rgActionTypes.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgActionTypes.Properties.Appearance.Options.UseBackColor = true;
            this.rgActionTypes.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgActionTypes.Size = new System.Drawing.Size(351, 13);
            this.rgActionTypes.StyleController = this.layoutControl;
            this.rgActionTypes.TabIndex = 4;
            this.rgActionTypes.SelectedIndexChanged += new System.EventHandler(this.rgActionTypes_SelectedIndexChanged);
            this.rgActionTypes.EditValueChanged += new System.EventHandler(this.rgActionTypes_SelectedIndexChanged);
            // 
            // layoutControlGroupRoot
            // 
            this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupRoot.GroupBordersVisible = false;
            this.layoutControlGroupRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciTestingStatus,
            this.grpContent});
            this.layoutControlGroupRoot.Name = "layoutControlGroupRoot";
            this.layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupRoot.ShowInCustomizationForm = false;
            this.layoutControlGroupRoot.Size = new System.Drawing.Size(425, 418);
            this.layoutControlGroupRoot.TextVisible = false;
            // 
            // lciTestingStatus
            // 
            this.lciTestingStatus.Control = this.lblTestingStatus;
            this.lciTestingStatus.Location = new System.Drawing.Point(0, 396);
            this.lciTestingStatus.MinSize = new System.Drawing.Size(54, 20);
            this.lciTestingStatus.Name = "lciTestingStatus";
            this.lciTestingStatus.Size = new System.Drawing.Size(425, 22);
            this.lciTestingStatus.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTestingStatus.Text = "";
            this.lciTestingStatus.TextSize = new System.Drawing.Size(0, 0);
            this.lciTestingStatus.TextVisible = false;
            this.lciTestingStatus.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // grpContent
            // 
            this.grpContent.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciActionTypes,
            this.grpActionSettings,
            this.lciTest,
            this.emptySpaceItemBottom});
            this.grpContent.Location = new System.Drawing.Point(0, 0);
            this.grpContent.Name = "grpContent";
            this.grpContent.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpContent.Size = new System.Drawing.Size(425, 396);
            this.grpContent.Text = "";
            this.grpContent.TextVisible = false;
            // 
            // lciActionTypes
            // 
            this.lciActionTypes.Control = this.rgActionTypes;
            this.lciActionTypes.Location = new System.Drawing.Point(0, 0);
            this.lciActionTypes.Name = "lciActionTypes";
            this.lciActionTypes.Size = new System.Drawing.Size(419, 17);
            this.lciActionTypes.Text = "Action type:";
            this.lciActionTypes.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lciActionTypes.TextSize = new System.Drawing.Size(59, 13);
            this.lciActionTypes.TextToControlDistance = 5;
            // 
            // grpActionSettings
            // 
            this.grpActionSettings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.grpApplication,
            this.grpPowerShell});
            this.grpActionSettings.Location = new System.Drawing.Point(0, 17);
            this.grpActionSettings.Name = "grpActionSettings";
            this.grpActionSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.grpActionSettings.Size = new System.Drawing.Size(419, 347);
            this.grpActionSettings.Text = "Action settings";
            // 
            // grpApplication
            // 
            this.grpApplication.CustomizationFormText = "grpApplication";
            this.grpApplication.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciActionApp,
            this.emptySpaceItemApplication,
            this.lciArguments,
            this.lciOpenFileDialog});
            this.grpApplication.Location = new System.Drawing.Point(0, 0);
            this.grpApplication.Name = "grpApplication";
            this.grpApplication.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpApplication.Size = new System.Drawing.Size(407, 86);
            this.grpApplication.Text = "";
            this.grpApplication.TextVisible = false;
            // 
            // lciActionApp
            // 
            this.lciActionApp.Control = this.txtActionApp;
            this.lciActionApp.Location = new System.Drawing.Point(0, 0);
            this.lciActionApp.Name = "lciActionApp";
            this.lciActionApp.Size = new System.Drawing.Size(376, 26);
            this.lciActionApp.Text = "Application:";
            this.lciActionApp.TextSize = new System.Drawing.Size(116, 13);
            // 
            // emptySpaceItemApplication
            // 
            this.emptySpaceItemApplication.AllowHotTrack = false;
            this.emptySpaceItemApplication.CustomizationFormText = "emptySpaceItemApplication";
            this.emptySpaceItemApplication.Location = new System.Drawing.Point(0, 50);
            this.emptySpaceItemApplication.MinSize = new System.Drawing.Size(1, 1);
            this.emptySpaceItemApplication.Name = "emptySpaceItemApplication";
            this.emptySpaceItemApplication.Size = new System.Drawing.Size(401, 30);
            this.emptySpaceItemApplication.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItemApplication.Text = "";
            this.emptySpaceItemApplication.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciArguments
            // 
            this.lciArguments.Control = this.txtArguments;
            this.lciArguments.Location = new System.Drawing.Point(0, 26);
            this.lciArguments.Name = "lciArguments";
            this.lciArguments.Size = new System.Drawing.Size(401, 24);
            this.lciArguments.Text = "Arguments:";
            this.lciArguments.TextSize = new System.Drawing.Size(116, 13);
            // 
            // lciOpenFileDialog
            // 
            this.lciOpenFileDialog.Control = this.simpleButtonOpenFileDialog;
            this.lciOpenFileDialog.Location = new System.Drawing.Point(376, 0);
            this.lciOpenFileDialog.Name = "lciOpenFileDialog";
            this.lciOpenFileDialog.Size = new System.Drawing.Size(25, 26);
            this.lciOpenFileDialog.TextSize = new System.Drawing.Size(0, 0);
            this.lciOpenFileDialog.TextVisible = false;
            // 
            // grpPowerShell
            // 
            this.grpPowerShell.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciPowerShellScript,
            this.lciSynchronousExecution});
            this.grpPowerShell.Location = new System.Drawing.Point(0, 86);
            this.grpPowerShell.Name = "grpPowerShell";
            this.grpPowerShell.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpPowerShell.Size = new System.Drawing.Size(407, 231);
            this.grpPowerShell.Text = "";
            this.grpPowerShell.TextVisible = false;
            // 
            // lciPowerShellScript
            // 
            this.lciPowerShellScript.Control = this.txtPowerShellScript;
            this.lciPowerShellScript.Location = new System.Drawing.Point(0, 23);
            this.lciPowerShellScript.Name = "lciPowerShellScript";
            this.lciPowerShellScript.Size = new System.Drawing.Size(401, 202);
            this.lciPowerShellScript.Text = "Script:";
            this.lciPowerShellScript.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lciPowerShellScript.TextSize = new System.Drawing.Size(31, 13);
            this.lciPowerShellScript.TextToControlDistance = 5;
            // 
            // lciSynchronousExecution
            // 
            this.lciSynchronousExecution.Control = this.ckSynchronousExecution;
            this.lciSynchronousExecution.Location = new System.Drawing.Point(0, 0);
            this.lciSynchronousExecution.Name = "lciSynchronousExecution";
            this.lciSynchronousExecution.Size = new System.Drawing.Size(401, 23);
            this.lciSynchronousExecution.Text = "";
            this.lciSynchronousExecution.TextSize = new System.Drawing.Size(0, 0);
            this.lciSynchronousExecution.TextVisible = false;
            // 
            // lciTest
            // 
            this.lciTest.Control = this.simpleButtonTest;
            this.lciTest.CustomizationFormText = "lciTest";
            this.lciTest.Location = new System.Drawing.Point(365, 364);
            this.lciTest.Name = "lciTest";
            this.lciTest.Size = new System.Drawing.Size(54, 26);
            this.lciTest.Text = "";
            this.lciTest.TextSize = new System.Drawing.Size(0, 0);
            this.lciTest.TextVisible = false;
            // 
            // emptySpaceItemBottom
            // 
            this.emptySpaceItemBottom.AllowHotTrack = false;
            this.emptySpaceItemBottom.CustomizationFormText = "emptySpaceItemBottom";
            this.emptySpaceItemBottom.Location = new System.Drawing.Point(0, 364);
            this.emptySpaceItemBottom.MinSize = new System.Drawing.Size(1, 1);
            this.emptySpaceItemBottom.Name = "emptySpaceItemBottom";
            this.emptySpaceItemBottom.Size = new System.Drawing.Size(365, 26);
            this.emptySpaceItemBottom.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItemBottom.Text = "";
            this.emptySpaceItemBottom.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ActionSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "ActionSettingsForm";
            this.Size = new System.Drawing.Size(425, 418);
            this.Load += new System.EventHandler(this.ActionSettingsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtArguments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckSynchronousExecution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPowerShellScript.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtActionApp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgActionTypes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTestingStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciActionTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpActionSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpApplication)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciActionApp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemApplication)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciArguments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOpenFileDialog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPowerShell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPowerShellScript)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSynchronousExecution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemBottom)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupRoot;
        private DevExpress.XtraEditors.RadioGroup rgActionTypes;
        private DevExpress.XtraLayout.LayoutControlItem lciActionTypes;
        private DevExpress.XtraEditors.SimpleButton simpleButtonTest;
        private DevExpress.XtraLayout.LayoutControlItem lciTest;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemBottom;
        private DevExpress.XtraEditors.TextEdit txtActionApp;
        private DevExpress.XtraLayout.LayoutControlItem lciActionApp;
        private DevExpress.XtraEditors.MemoEdit txtPowerShellScript;
        private DevExpress.XtraLayout.LayoutControlGroup grpActionSettings;
        private DevExpress.XtraLayout.LayoutControlItem lciPowerShellScript;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemApplication;
        private DevExpress.XtraEditors.CheckEdit ckSynchronousExecution;
        private DevExpress.XtraLayout.LayoutControlItem lciSynchronousExecution;
        private DevExpress.XtraEditors.TextEdit txtArguments;
        private DevExpress.XtraLayout.LayoutControlGroup grpApplication;
        private DevExpress.XtraLayout.LayoutControlItem lciArguments;
        private DevExpress.XtraLayout.LayoutControlGroup grpPowerShell;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOpenFileDialog;
        private DevExpress.XtraLayout.LayoutControlItem lciOpenFileDialog;
        private DevExpress.XtraWaitForm.ProgressPanel lblTestingStatus;
        private DevExpress.XtraLayout.LayoutControlItem lciTestingStatus;
        private DevExpress.XtraLayout.LayoutControlGroup grpContent;
    }
}
