namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    partial class DrivingQualityUC
    {
        private System.ComponentModel.IContainer components = null;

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
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage_Main = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl_Main = new DevExpress.XtraEditors.PanelControl();
            this.groupControl_DQ = new DevExpress.XtraEditors.GroupControl();
            this.spEdit_BadPoints = new DevExpress.XtraEditors.SpinEdit();
            this.spEdit_NormalPoints = new DevExpress.XtraEditors.SpinEdit();
            this.spEdit_GoodPoints = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl_VeryBadSign = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_BadSign = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_NormalSign = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_GoodSign = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_IdealSign = new DevExpress.XtraEditors.LabelControl();
            this.spEdit_AccelerationInKM = new DevExpress.XtraEditors.SpinEdit();
            this.spEdit_AccelerationInHours = new DevExpress.XtraEditors.SpinEdit();
            this.checkEdit_AveragingByDistance = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_AveragingByTime = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl_Averaging = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_Points = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_Rating = new DevExpress.XtraEditors.LabelControl();
            this.spEdit_IdealPoints = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl_Ideal = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_VeryBad = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_Good = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_Bad = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_Normal = new DevExpress.XtraEditors.LabelControl();
            this.panelControl_DQ = new DevExpress.XtraEditors.PanelControl();
            this.checkEdit_DrivingQuality = new DevExpress.XtraEditors.CheckEdit();
            this.tabPage_Speed = new DevExpress.XtraTab.XtraTabPage();
            this.speedUC = new DrivingQualityNumericUC();
            this.panelControl_Speed = new DevExpress.XtraEditors.PanelControl();
            this.checkEdit_SpeedControl = new DevExpress.XtraEditors.CheckEdit();
            this.tabPage_Aggressive = new DevExpress.XtraTab.XtraTabPage();
            this.xtraScrollableControl_agress = new DevExpress.XtraEditors.XtraScrollableControl();
            this.verticalAccelerationUC = new DrivingQualityNumericUC();
            this.lateralAccelerationUC = new DrivingQualityNumericUC();
            this.decelerationUC = new DrivingQualityNumericUC();
            this.accelerationUC = new DrivingQualityNumericUC();
            this.panelControl_Aggressive = new DevExpress.XtraEditors.PanelControl();
            this.checkEdit_AggressiveDriving = new DevExpress.XtraEditors.CheckEdit();
            this.tabPage_NumericParams = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl_NumericParams = new DevExpress.XtraEditors.PanelControl();
            this.xtraScrollableControl_NumericParams = new DevExpress.XtraEditors.XtraScrollableControl();
            this.panelControl_NumericParamsTop = new DevExpress.XtraEditors.PanelControl();
            this.lookUpParamName = new DevExpress.XtraEditors.LookUpEdit();
            this.simpleButton_AddNumericControl = new DevExpress.XtraEditors.SimpleButton();
            this.tabPage_BooleanParams = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl_BooleanParams = new DevExpress.XtraEditors.PanelControl();
            this.xtraScrollableControl_BooleanParams = new DevExpress.XtraEditors.XtraScrollableControl();
            this.panelControl_BooleanParamsTop = new DevExpress.XtraEditors.PanelControl();
            this.lookUpBooleanParamName = new DevExpress.XtraEditors.LookUpEdit();
            this.simpleButton_AddBooleanControl = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPage_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Main)).BeginInit();
            this.panelControl_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_DQ)).BeginInit();
            this.groupControl_DQ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spEdit_BadPoints.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdit_NormalPoints.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdit_GoodPoints.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdit_AccelerationInKM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdit_AccelerationInHours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_AveragingByDistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_AveragingByTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdit_IdealPoints.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_DQ)).BeginInit();
            this.panelControl_DQ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_DrivingQuality.Properties)).BeginInit();
            this.tabPage_Speed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Speed)).BeginInit();
            this.panelControl_Speed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_SpeedControl.Properties)).BeginInit();
            this.tabPage_Aggressive.SuspendLayout();
            this.xtraScrollableControl_agress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Aggressive)).BeginInit();
            this.panelControl_Aggressive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_AggressiveDriving.Properties)).BeginInit();
            this.tabPage_NumericParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_NumericParams)).BeginInit();
            this.panelControl_NumericParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_NumericParamsTop)).BeginInit();
            this.panelControl_NumericParamsTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpParamName.Properties)).BeginInit();
            this.tabPage_BooleanParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_BooleanParams)).BeginInit();
            this.panelControl_BooleanParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_BooleanParamsTop)).BeginInit();
            this.panelControl_BooleanParamsTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpBooleanParamName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabPage_Main;
            this.tabControl.Size = new System.Drawing.Size(539, 399);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPage_Main,
            this.tabPage_Speed,
            this.tabPage_Aggressive,
            this.tabPage_NumericParams,
            this.tabPage_BooleanParams});
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl_SelectedPageChanged);
            // 
            // tabPage_Main
            // 
            this.tabPage_Main.Controls.Add(this.panelControl_Main);
            this.tabPage_Main.Name = "tabPage_Main";
            this.tabPage_Main.Size = new System.Drawing.Size(533, 371);
            this.tabPage_Main.Text = "";
            // 
            // panelControl_Main
            // 
            this.panelControl_Main.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_Main.Controls.Add(this.groupControl_DQ);
            this.panelControl_Main.Controls.Add(this.panelControl_DQ);
            this.panelControl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl_Main.Location = new System.Drawing.Point(0, 0);
            this.panelControl_Main.Name = "panelControl_Main";
            this.panelControl_Main.Size = new System.Drawing.Size(533, 371);
            this.panelControl_Main.TabIndex = 0;
            // 
            // groupControl_DQ
            // 
            this.groupControl_DQ.Controls.Add(this.spEdit_BadPoints);
            this.groupControl_DQ.Controls.Add(this.spEdit_NormalPoints);
            this.groupControl_DQ.Controls.Add(this.spEdit_GoodPoints);
            this.groupControl_DQ.Controls.Add(this.labelControl_VeryBadSign);
            this.groupControl_DQ.Controls.Add(this.labelControl_BadSign);
            this.groupControl_DQ.Controls.Add(this.labelControl_NormalSign);
            this.groupControl_DQ.Controls.Add(this.labelControl_GoodSign);
            this.groupControl_DQ.Controls.Add(this.labelControl_IdealSign);
            this.groupControl_DQ.Controls.Add(this.spEdit_AccelerationInKM);
            this.groupControl_DQ.Controls.Add(this.spEdit_AccelerationInHours);
            this.groupControl_DQ.Controls.Add(this.checkEdit_AveragingByDistance);
            this.groupControl_DQ.Controls.Add(this.checkEdit_AveragingByTime);
            this.groupControl_DQ.Controls.Add(this.labelControl_Averaging);
            this.groupControl_DQ.Controls.Add(this.labelControl_Points);
            this.groupControl_DQ.Controls.Add(this.labelControl_Rating);
            this.groupControl_DQ.Controls.Add(this.spEdit_IdealPoints);
            this.groupControl_DQ.Controls.Add(this.labelControl_Ideal);
            this.groupControl_DQ.Controls.Add(this.labelControl_VeryBad);
            this.groupControl_DQ.Controls.Add(this.labelControl_Good);
            this.groupControl_DQ.Controls.Add(this.labelControl_Bad);
            this.groupControl_DQ.Controls.Add(this.labelControl_Normal);
            this.groupControl_DQ.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl_DQ.Enabled = false;
            this.groupControl_DQ.Location = new System.Drawing.Point(0, 28);
            this.groupControl_DQ.Name = "groupControl_DQ";
            this.groupControl_DQ.Size = new System.Drawing.Size(533, 263);
            this.groupControl_DQ.TabIndex = 6;
            this.groupControl_DQ.Text = "";
            // 
            // spEdit_BadPoints
            // 
            this.spEdit_BadPoints.EditValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.spEdit_BadPoints.Location = new System.Drawing.Point(152, 204);
            this.spEdit_BadPoints.Name = "spEdit_BadPoints";
            this.spEdit_BadPoints.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spEdit_BadPoints.Properties.IsFloatValue = false;
            this.spEdit_BadPoints.Properties.Mask.EditMask = "";
            this.spEdit_BadPoints.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spEdit_BadPoints.Properties.MaxLength = 7;
            this.spEdit_BadPoints.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.spEdit_BadPoints.Size = new System.Drawing.Size(101, 20);
            this.spEdit_BadPoints.TabIndex = 18;
            // 
            // spEdit_NormalPoints
            // 
            this.spEdit_NormalPoints.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.spEdit_NormalPoints.Location = new System.Drawing.Point(152, 177);
            this.spEdit_NormalPoints.Name = "spEdit_NormalPoints";
            this.spEdit_NormalPoints.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spEdit_NormalPoints.Properties.IsFloatValue = false;
            this.spEdit_NormalPoints.Properties.Mask.EditMask = "";
            this.spEdit_NormalPoints.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spEdit_NormalPoints.Properties.MaxLength = 7;
            this.spEdit_NormalPoints.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.spEdit_NormalPoints.Size = new System.Drawing.Size(101, 20);
            this.spEdit_NormalPoints.TabIndex = 15;
            // 
            // spEdit_GoodPoints
            // 
            this.spEdit_GoodPoints.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spEdit_GoodPoints.Location = new System.Drawing.Point(152, 150);
            this.spEdit_GoodPoints.Name = "spEdit_GoodPoints";
            this.spEdit_GoodPoints.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spEdit_GoodPoints.Properties.IsFloatValue = false;
            this.spEdit_GoodPoints.Properties.Mask.EditMask = "";
            this.spEdit_GoodPoints.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spEdit_GoodPoints.Properties.MaxLength = 7;
            this.spEdit_GoodPoints.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.spEdit_GoodPoints.Size = new System.Drawing.Size(101, 20);
            this.spEdit_GoodPoints.TabIndex = 12;
            // 
            // labelControl_VeryBadSign
            // 
            this.labelControl_VeryBadSign.Appearance.Font = new System.Drawing.Font("", 11F);
            this.labelControl_VeryBadSign.Location = new System.Drawing.Point(137, 232);
            this.labelControl_VeryBadSign.Name = "labelControl_VeryBadSign";
            this.labelControl_VeryBadSign.Size = new System.Drawing.Size(11, 18);
            this.labelControl_VeryBadSign.TabIndex = 20;
            this.labelControl_VeryBadSign.Text = "";
            // 
            // labelControl_BadSign
            // 
            this.labelControl_BadSign.Appearance.Font = new System.Drawing.Font("", 11F);
            this.labelControl_BadSign.Location = new System.Drawing.Point(137, 205);
            this.labelControl_BadSign.Name = "labelControl_BadSign";
            this.labelControl_BadSign.Size = new System.Drawing.Size(11, 18);
            this.labelControl_BadSign.TabIndex = 17;
            this.labelControl_BadSign.Text = "";
            // 
            // labelControl_NormalSign
            // 
            this.labelControl_NormalSign.Appearance.Font = new System.Drawing.Font("", 11F);
            this.labelControl_NormalSign.Location = new System.Drawing.Point(137, 177);
            this.labelControl_NormalSign.Name = "labelControl_NormalSign";
            this.labelControl_NormalSign.Size = new System.Drawing.Size(11, 18);
            this.labelControl_NormalSign.TabIndex = 14;
            this.labelControl_NormalSign.Text = "";
            // 
            // labelControl_GoodSign
            // 
            this.labelControl_GoodSign.Appearance.Font = new System.Drawing.Font("", 11F);
            this.labelControl_GoodSign.Location = new System.Drawing.Point(136, 151);
            this.labelControl_GoodSign.Name = "labelControl_GoodSign";
            this.labelControl_GoodSign.Size = new System.Drawing.Size(11, 18);
            this.labelControl_GoodSign.TabIndex = 11;
            this.labelControl_GoodSign.Text = "";
            // 
            // labelControl_IdealSign
            // 
            this.labelControl_IdealSign.Appearance.Font = new System.Drawing.Font("", 11F);
            this.labelControl_IdealSign.Location = new System.Drawing.Point(136, 123);
            this.labelControl_IdealSign.Name = "labelControl_IdealSign";
            this.labelControl_IdealSign.Size = new System.Drawing.Size(11, 18);
            this.labelControl_IdealSign.TabIndex = 8;
            this.labelControl_IdealSign.Text = "";
            // 
            // spEdit_AccelerationInKM
            // 
            this.spEdit_AccelerationInKM.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spEdit_AccelerationInKM.Enabled = false;
            this.spEdit_AccelerationInKM.Location = new System.Drawing.Point(152, 68);
            this.spEdit_AccelerationInKM.Name = "spEdit_AccelerationInKM";
            this.spEdit_AccelerationInKM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spEdit_AccelerationInKM.Properties.IsFloatValue = false;
            this.spEdit_AccelerationInKM.Properties.Mask.EditMask = "";
            this.spEdit_AccelerationInKM.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spEdit_AccelerationInKM.Properties.MaxLength = 7;
            this.spEdit_AccelerationInKM.Size = new System.Drawing.Size(101, 20);
            this.spEdit_AccelerationInKM.TabIndex = 4;
            // 
            // spEdit_AccelerationInHours
            // 
            this.spEdit_AccelerationInHours.EditValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spEdit_AccelerationInHours.Location = new System.Drawing.Point(152, 42);
            this.spEdit_AccelerationInHours.Name = "spEdit_AccelerationInHours";
            this.spEdit_AccelerationInHours.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spEdit_AccelerationInHours.Properties.IsFloatValue = false;
            this.spEdit_AccelerationInHours.Properties.Mask.EditMask = "";
            this.spEdit_AccelerationInHours.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spEdit_AccelerationInHours.Properties.MaxLength = 7;
            this.spEdit_AccelerationInHours.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.spEdit_AccelerationInHours.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spEdit_AccelerationInHours.Size = new System.Drawing.Size(101, 20);
            this.spEdit_AccelerationInHours.TabIndex = 2;
            // 
            // checkEdit_AveragingByDistance
            // 
            this.checkEdit_AveragingByDistance.Location = new System.Drawing.Point(16, 67);
            this.checkEdit_AveragingByDistance.Name = "checkEdit_AveragingByDistance";
            this.checkEdit_AveragingByDistance.Properties.Caption = "";
            this.checkEdit_AveragingByDistance.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEdit_AveragingByDistance.Properties.RadioGroupIndex = 0;
            this.checkEdit_AveragingByDistance.Size = new System.Drawing.Size(116, 19);
            this.checkEdit_AveragingByDistance.TabIndex = 3;
            this.checkEdit_AveragingByDistance.TabStop = false;
            this.checkEdit_AveragingByDistance.CheckedChanged += new System.EventHandler(this.checkEdit_Averaging_CheckedChanged);
            // 
            // checkEdit_AveragingByTime
            // 
            this.checkEdit_AveragingByTime.EditValue = true;
            this.checkEdit_AveragingByTime.Location = new System.Drawing.Point(16, 42);
            this.checkEdit_AveragingByTime.Name = "checkEdit_AveragingByTime";
            this.checkEdit_AveragingByTime.Properties.Caption = "";
            this.checkEdit_AveragingByTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEdit_AveragingByTime.Properties.RadioGroupIndex = 0;
            this.checkEdit_AveragingByTime.Size = new System.Drawing.Size(116, 19);
            this.checkEdit_AveragingByTime.TabIndex = 1;
            this.checkEdit_AveragingByTime.CheckedChanged += new System.EventHandler(this.checkEdit_Averaging_CheckedChanged);
            // 
            // labelControl_Averaging
            // 
            this.labelControl_Averaging.Location = new System.Drawing.Point(16, 23);
            this.labelControl_Averaging.Name = "labelControl_Averaging";
            this.labelControl_Averaging.Size = new System.Drawing.Size(53, 13);
            this.labelControl_Averaging.TabIndex = 0;
            this.labelControl_Averaging.Text = "";
            // 
            // labelControl_Points
            // 
            this.labelControl_Points.Location = new System.Drawing.Point(127, 100);
            this.labelControl_Points.Name = "labelControl_Points";
            this.labelControl_Points.Size = new System.Drawing.Size(148, 13);
            this.labelControl_Points.TabIndex = 6;
            this.labelControl_Points.Text = "";
            // 
            // labelControl_Rating
            // 
            this.labelControl_Rating.Location = new System.Drawing.Point(16, 100);
            this.labelControl_Rating.Name = "labelControl_Rating";
            this.labelControl_Rating.Size = new System.Drawing.Size(65, 13);
            this.labelControl_Rating.TabIndex = 5;
            this.labelControl_Rating.Text = "";
            // 
            // spEdit_IdealPoints
            // 
            this.spEdit_IdealPoints.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spEdit_IdealPoints.Location = new System.Drawing.Point(152, 123);
            this.spEdit_IdealPoints.Name = "spEdit_IdealPoints";
            this.spEdit_IdealPoints.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spEdit_IdealPoints.Properties.IsFloatValue = false;
            this.spEdit_IdealPoints.Properties.Mask.EditMask = "";
            this.spEdit_IdealPoints.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spEdit_IdealPoints.Properties.MaxLength = 7;
            this.spEdit_IdealPoints.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.spEdit_IdealPoints.Size = new System.Drawing.Size(101, 20);
            this.spEdit_IdealPoints.TabIndex = 9;
            // 
            // labelControl_Ideal
            // 
            this.labelControl_Ideal.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.labelControl_Ideal.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl_Ideal.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl_Ideal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl_Ideal.Location = new System.Drawing.Point(25, 122);
            this.labelControl_Ideal.Name = "labelControl_Ideal";
            this.labelControl_Ideal.Padding = new System.Windows.Forms.Padding(3);
            this.labelControl_Ideal.Size = new System.Drawing.Size(85, 21);
            this.labelControl_Ideal.TabIndex = 7;
            this.labelControl_Ideal.Text = "";
            // 
            // labelControl_VeryBad
            // 
            this.labelControl_VeryBad.Appearance.BackColor = System.Drawing.Color.Red;
            this.labelControl_VeryBad.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl_VeryBad.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl_VeryBad.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl_VeryBad.Location = new System.Drawing.Point(25, 230);
            this.labelControl_VeryBad.Name = "labelControl_VeryBad";
            this.labelControl_VeryBad.Padding = new System.Windows.Forms.Padding(3);
            this.labelControl_VeryBad.Size = new System.Drawing.Size(85, 21);
            this.labelControl_VeryBad.TabIndex = 19;
            this.labelControl_VeryBad.Text = "";
            // 
            // labelControl_Good
            // 
            this.labelControl_Good.Appearance.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.labelControl_Good.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl_Good.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl_Good.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl_Good.Location = new System.Drawing.Point(25, 149);
            this.labelControl_Good.Name = "labelControl_Good";
            this.labelControl_Good.Padding = new System.Windows.Forms.Padding(3);
            this.labelControl_Good.Size = new System.Drawing.Size(85, 21);
            this.labelControl_Good.TabIndex = 10;
            this.labelControl_Good.Text = "";
            // 
            // labelControl_Bad
            // 
            this.labelControl_Bad.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.labelControl_Bad.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl_Bad.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl_Bad.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl_Bad.Location = new System.Drawing.Point(25, 203);
            this.labelControl_Bad.Name = "labelControl_Bad";
            this.labelControl_Bad.Padding = new System.Windows.Forms.Padding(3);
            this.labelControl_Bad.Size = new System.Drawing.Size(85, 21);
            this.labelControl_Bad.TabIndex = 16;
            this.labelControl_Bad.Text = "";
            // 
            // labelControl_Normal
            // 
            this.labelControl_Normal.Appearance.BackColor = System.Drawing.Color.Yellow;
            this.labelControl_Normal.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl_Normal.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl_Normal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl_Normal.Location = new System.Drawing.Point(25, 176);
            this.labelControl_Normal.Name = "labelControl_Normal";
            this.labelControl_Normal.Padding = new System.Windows.Forms.Padding(3);
            this.labelControl_Normal.Size = new System.Drawing.Size(85, 21);
            this.labelControl_Normal.TabIndex = 13;
            this.labelControl_Normal.Text = "";
            // 
            // panelControl_DQ
            // 
            this.panelControl_DQ.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_DQ.Controls.Add(this.checkEdit_DrivingQuality);
            this.panelControl_DQ.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl_DQ.Location = new System.Drawing.Point(0, 0);
            this.panelControl_DQ.Name = "panelControl_DQ";
            this.panelControl_DQ.Size = new System.Drawing.Size(533, 28);
            this.panelControl_DQ.TabIndex = 7;
            // 
            // checkEdit_DrivingQuality
            // 
            this.checkEdit_DrivingQuality.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEdit_DrivingQuality.Location = new System.Drawing.Point(5, 5);
            this.checkEdit_DrivingQuality.Name = "checkEdit_DrivingQuality";
            this.checkEdit_DrivingQuality.Properties.Caption = "";
            this.checkEdit_DrivingQuality.Size = new System.Drawing.Size(525, 19);
            this.checkEdit_DrivingQuality.TabIndex = 0;
            this.checkEdit_DrivingQuality.CheckedChanged += new System.EventHandler(this.checkEdit_DrivingQuality_CheckedChanged);
            // 
            // tabPage_Speed
            // 
            this.tabPage_Speed.Controls.Add(this.speedUC);
            this.tabPage_Speed.Controls.Add(this.panelControl_Speed);
            this.tabPage_Speed.Name = "tabPage_Speed";
            this.tabPage_Speed.PageEnabled = false;
            this.tabPage_Speed.Size = new System.Drawing.Size(533, 371);
            this.tabPage_Speed.Text = "";
            // 
            // speedUC
            // 
            this.speedUC.Dock = System.Windows.Forms.DockStyle.Top;
            this.speedUC.Enabled = false;
            this.speedUC.Location = new System.Drawing.Point(0, 28);
            this.speedUC.Name = "speedUC";
            this.speedUC.Size = new System.Drawing.Size(533, 236);
            this.speedUC.TabIndex = 3;
            // 
            // panelControl_Speed
            // 
            this.panelControl_Speed.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_Speed.Controls.Add(this.checkEdit_SpeedControl);
            this.panelControl_Speed.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl_Speed.Location = new System.Drawing.Point(0, 0);
            this.panelControl_Speed.Name = "panelControl_Speed";
            this.panelControl_Speed.Size = new System.Drawing.Size(533, 28);
            this.panelControl_Speed.TabIndex = 2;
            // 
            // checkEdit_SpeedControl
            // 
            this.checkEdit_SpeedControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEdit_SpeedControl.Location = new System.Drawing.Point(5, 5);
            this.checkEdit_SpeedControl.Name = "checkEdit_SpeedControl";
            this.checkEdit_SpeedControl.Properties.Caption = "";
            this.checkEdit_SpeedControl.Size = new System.Drawing.Size(527, 19);
            this.checkEdit_SpeedControl.TabIndex = 1;
            this.checkEdit_SpeedControl.CheckedChanged += new System.EventHandler(this.checkEdit_SpeedControl_CheckedChanged);
            // 
            // tabPage_Aggressive
            // 
            this.tabPage_Aggressive.Controls.Add(this.xtraScrollableControl_agress);
            this.tabPage_Aggressive.Controls.Add(this.panelControl_Aggressive);
            this.tabPage_Aggressive.Name = "tabPage_Aggressive";
            this.tabPage_Aggressive.PageEnabled = false;
            this.tabPage_Aggressive.Size = new System.Drawing.Size(533, 371);
            this.tabPage_Aggressive.Text = "";
            // 
            // xtraScrollableControl_agress
            // 
            this.xtraScrollableControl_agress.Controls.Add(this.verticalAccelerationUC);
            this.xtraScrollableControl_agress.Controls.Add(this.lateralAccelerationUC);
            this.xtraScrollableControl_agress.Controls.Add(this.decelerationUC);
            this.xtraScrollableControl_agress.Controls.Add(this.accelerationUC);
            this.xtraScrollableControl_agress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl_agress.Enabled = false;
            this.xtraScrollableControl_agress.Location = new System.Drawing.Point(0, 28);
            this.xtraScrollableControl_agress.Name = "xtraScrollableControl_agress";
            this.xtraScrollableControl_agress.Size = new System.Drawing.Size(533, 343);
            this.xtraScrollableControl_agress.TabIndex = 0;
            // 
            // verticalAccelerationUC
            // 
            this.verticalAccelerationUC.Dock = System.Windows.Forms.DockStyle.Top;
            this.verticalAccelerationUC.Location = new System.Drawing.Point(0, 570);
            this.verticalAccelerationUC.Name = "verticalAccelerationUC";
            this.verticalAccelerationUC.Size = new System.Drawing.Size(533, 190);
            this.verticalAccelerationUC.TabIndex = 3;
            // 
            // lateralAccelerationUC
            // 
            this.lateralAccelerationUC.Dock = System.Windows.Forms.DockStyle.Top;
            this.lateralAccelerationUC.Location = new System.Drawing.Point(0, 380);
            this.lateralAccelerationUC.Name = "lateralAccelerationUC";
            this.lateralAccelerationUC.Size = new System.Drawing.Size(533, 190);
            this.lateralAccelerationUC.TabIndex = 2;
            // 
            // decelerationUC
            // 
            this.decelerationUC.Dock = System.Windows.Forms.DockStyle.Top;
            this.decelerationUC.Location = new System.Drawing.Point(0, 190);
            this.decelerationUC.Name = "decelerationUC";
            this.decelerationUC.Size = new System.Drawing.Size(533, 190);
            this.decelerationUC.TabIndex = 1;
            // 
            // accelerationUC
            // 
            this.accelerationUC.Dock = System.Windows.Forms.DockStyle.Top;
            this.accelerationUC.Location = new System.Drawing.Point(0, 0);
            this.accelerationUC.Name = "accelerationUC";
            this.accelerationUC.Size = new System.Drawing.Size(533, 190);
            this.accelerationUC.TabIndex = 0;
            // 
            // panelControl_Aggressive
            // 
            this.panelControl_Aggressive.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_Aggressive.Controls.Add(this.checkEdit_AggressiveDriving);
            this.panelControl_Aggressive.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl_Aggressive.Location = new System.Drawing.Point(0, 0);
            this.panelControl_Aggressive.Name = "panelControl_Aggressive";
            this.panelControl_Aggressive.Size = new System.Drawing.Size(533, 28);
            this.panelControl_Aggressive.TabIndex = 3;
            // 
            // checkEdit_AggressiveDriving
            // 
            this.checkEdit_AggressiveDriving.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEdit_AggressiveDriving.Location = new System.Drawing.Point(5, 5);
            this.checkEdit_AggressiveDriving.Name = "checkEdit_AggressiveDriving";
            this.checkEdit_AggressiveDriving.Properties.Caption = "";
            this.checkEdit_AggressiveDriving.Size = new System.Drawing.Size(529, 19);
            this.checkEdit_AggressiveDriving.TabIndex = 1;
            this.checkEdit_AggressiveDriving.CheckedChanged += new System.EventHandler(this.checkEdit_AggressiveDriving_CheckedChanged);
            // 
            // tabPage_NumericParams
            // 
            this.tabPage_NumericParams.Controls.Add(this.panelControl_NumericParams);
            this.tabPage_NumericParams.Name = "tabPage_NumericParams";
            this.tabPage_NumericParams.PageEnabled = false;
            this.tabPage_NumericParams.Size = new System.Drawing.Size(533, 371);
            this.tabPage_NumericParams.Text = "";
            // 
            // panelControl_NumericParams
            // 
            this.panelControl_NumericParams.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_NumericParams.Controls.Add(this.xtraScrollableControl_NumericParams);
            this.panelControl_NumericParams.Controls.Add(this.panelControl_NumericParamsTop);
            this.panelControl_NumericParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl_NumericParams.Location = new System.Drawing.Point(0, 0);
            this.panelControl_NumericParams.Name = "panelControl_NumericParams";
            this.panelControl_NumericParams.Size = new System.Drawing.Size(533, 371);
            this.panelControl_NumericParams.TabIndex = 0;
            // 
            // xtraScrollableControl_NumericParams
            // 
            this.xtraScrollableControl_NumericParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl_NumericParams.Location = new System.Drawing.Point(0, 33);
            this.xtraScrollableControl_NumericParams.Name = "xtraScrollableControl_NumericParams";
            this.xtraScrollableControl_NumericParams.Size = new System.Drawing.Size(533, 338);
            this.xtraScrollableControl_NumericParams.TabIndex = 12;
            // 
            // panelControl_NumericParamsTop
            // 
            this.panelControl_NumericParamsTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_NumericParamsTop.Controls.Add(this.lookUpParamName);
            this.panelControl_NumericParamsTop.Controls.Add(this.simpleButton_AddNumericControl);
            this.panelControl_NumericParamsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl_NumericParamsTop.Location = new System.Drawing.Point(0, 0);
            this.panelControl_NumericParamsTop.Name = "panelControl_NumericParamsTop";
            this.panelControl_NumericParamsTop.Size = new System.Drawing.Size(533, 33);
            this.panelControl_NumericParamsTop.TabIndex = 11;
            // 
            // lookUpParamName
            // 
            this.lookUpParamName.Location = new System.Drawing.Point(15, 7);
            this.lookUpParamName.Name = "lookUpParamName";
            this.lookUpParamName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpParamName.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("", "", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.False)});
            this.lookUpParamName.Properties.ShowHeader = false;
            this.lookUpParamName.Properties.ShowLines = false;
            this.lookUpParamName.Size = new System.Drawing.Size(296, 20);
            this.lookUpParamName.TabIndex = 9;
            this.lookUpParamName.EditValueChanged += new System.EventHandler(this.SimpleButton_AddNumericControl_Lock);
            // 
            // simpleButton_AddNumericControl
            // 
            this.simpleButton_AddNumericControl.Location = new System.Drawing.Point(317, 7);
            this.simpleButton_AddNumericControl.Name = "simpleButton_AddNumericControl";
            this.simpleButton_AddNumericControl.Size = new System.Drawing.Size(110, 20);
            this.simpleButton_AddNumericControl.TabIndex = 10;
            this.simpleButton_AddNumericControl.Text = "";
            this.simpleButton_AddNumericControl.Click += new System.EventHandler(this.SimpleButton_AddNumericControl_Click);
            // 
            // tabPage_BooleanParams
            // 
            this.tabPage_BooleanParams.Controls.Add(this.panelControl_BooleanParams);
            this.tabPage_BooleanParams.Name = "tabPage_BooleanParams";
            this.tabPage_BooleanParams.PageEnabled = false;
            this.tabPage_BooleanParams.Size = new System.Drawing.Size(533, 371);
            this.tabPage_BooleanParams.Text = "";
            // 
            // panelControl_BooleanParams
            // 
            this.panelControl_BooleanParams.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_BooleanParams.Controls.Add(this.xtraScrollableControl_BooleanParams);
            this.panelControl_BooleanParams.Controls.Add(this.panelControl_BooleanParamsTop);
            this.panelControl_BooleanParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl_BooleanParams.Location = new System.Drawing.Point(0, 0);
            this.panelControl_BooleanParams.Name = "panelControl_BooleanParams";
            this.panelControl_BooleanParams.Size = new System.Drawing.Size(533, 371);
            this.panelControl_BooleanParams.TabIndex = 1;
            // 
            // xtraScrollableControl_BooleanParams
            // 
            this.xtraScrollableControl_BooleanParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl_BooleanParams.Location = new System.Drawing.Point(0, 33);
            this.xtraScrollableControl_BooleanParams.Name = "xtraScrollableControl_BooleanParams";
            this.xtraScrollableControl_BooleanParams.Size = new System.Drawing.Size(533, 338);
            this.xtraScrollableControl_BooleanParams.TabIndex = 12;
            // 
            // panelControl_BooleanParamsTop
            // 
            this.panelControl_BooleanParamsTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_BooleanParamsTop.Controls.Add(this.lookUpBooleanParamName);
            this.panelControl_BooleanParamsTop.Controls.Add(this.simpleButton_AddBooleanControl);
            this.panelControl_BooleanParamsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl_BooleanParamsTop.Location = new System.Drawing.Point(0, 0);
            this.panelControl_BooleanParamsTop.Name = "panelControl_BooleanParamsTop";
            this.panelControl_BooleanParamsTop.Size = new System.Drawing.Size(533, 33);
            this.panelControl_BooleanParamsTop.TabIndex = 11;
            // 
            // lookUpBooleanParamName
            // 
            this.lookUpBooleanParamName.Location = new System.Drawing.Point(15, 7);
            this.lookUpBooleanParamName.Name = "lookUpBooleanParamName";
            this.lookUpBooleanParamName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpBooleanParamName.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("", "", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.False)});
            this.lookUpBooleanParamName.Properties.ShowHeader = false;
            this.lookUpBooleanParamName.Properties.ShowLines = false;
            this.lookUpBooleanParamName.Size = new System.Drawing.Size(296, 20);
            this.lookUpBooleanParamName.TabIndex = 9;
            this.lookUpBooleanParamName.EditValueChanged += new System.EventHandler(this.SimpleButton_AddBooleanControl_Lock);
            // 
            // simpleButton_AddBooleanControl
            // 
            this.simpleButton_AddBooleanControl.Location = new System.Drawing.Point(317, 7);
            this.simpleButton_AddBooleanControl.Name = "simpleButton_AddBooleanControl";
            this.simpleButton_AddBooleanControl.Size = new System.Drawing.Size(110, 20);
            this.simpleButton_AddBooleanControl.TabIndex = 10;
            this.simpleButton_AddBooleanControl.Text = "";
            this.simpleButton_AddBooleanControl.Click += new System.EventHandler(this.SimpleButton_AddBooleanControl_Click);
            // 
            // DrivingQualityUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "DrivingQualityUC";
            this.Size = new System.Drawing.Size(593, 420);
            this.Load += new System.EventHandler(this.DrivingQualityUC_Load);
            this.Controls.SetChildIndex(this.tabControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPage_Main.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Main)).EndInit();
            this.panelControl_Main.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_DQ)).EndInit();
            this.groupControl_DQ.ResumeLayout(false);
            this.groupControl_DQ.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spEdit_BadPoints.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdit_NormalPoints.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdit_GoodPoints.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdit_AccelerationInKM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdit_AccelerationInHours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_AveragingByDistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_AveragingByTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdit_IdealPoints.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_DQ)).EndInit();
            this.panelControl_DQ.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_DrivingQuality.Properties)).EndInit();
            this.tabPage_Speed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Speed)).EndInit();
            this.panelControl_Speed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_SpeedControl.Properties)).EndInit();
            this.tabPage_Aggressive.ResumeLayout(false);
            this.xtraScrollableControl_agress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Aggressive)).EndInit();
            this.panelControl_Aggressive.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_AggressiveDriving.Properties)).EndInit();
            this.tabPage_NumericParams.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_NumericParams)).EndInit();
            this.panelControl_NumericParams.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_NumericParamsTop)).EndInit();
            this.panelControl_NumericParamsTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpParamName.Properties)).EndInit();
            this.tabPage_BooleanParams.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_BooleanParams)).EndInit();
            this.panelControl_BooleanParams.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_BooleanParamsTop)).EndInit();
            this.panelControl_BooleanParamsTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpBooleanParamName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage tabPage_Speed;
        private DevExpress.XtraTab.XtraTabPage tabPage_Aggressive;
        private DevExpress.XtraTab.XtraTabPage tabPage_NumericParams;
        private DevExpress.XtraEditors.PanelControl panelControl_Speed;
        private DevExpress.XtraEditors.CheckEdit checkEdit_SpeedControl;
        private DrivingQualityNumericUC speedUC;
        private DevExpress.XtraEditors.PanelControl panelControl_Aggressive;
        private DevExpress.XtraEditors.CheckEdit checkEdit_AggressiveDriving;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl_agress;
        private DrivingQualityNumericUC accelerationUC;
        private DrivingQualityNumericUC lateralAccelerationUC;
        private DrivingQualityNumericUC decelerationUC;
        private DevExpress.XtraTab.XtraTabPage tabPage_Main;
        private DevExpress.XtraEditors.PanelControl panelControl_Main;
        private DevExpress.XtraEditors.CheckEdit checkEdit_DrivingQuality;
        private DrivingQualityNumericUC verticalAccelerationUC;
        private DevExpress.XtraEditors.GroupControl groupControl_DQ;
        private DevExpress.XtraEditors.LabelControl labelControl_Ideal;
        private DevExpress.XtraEditors.LabelControl labelControl_VeryBad;
        private DevExpress.XtraEditors.LabelControl labelControl_Good;
        private DevExpress.XtraEditors.LabelControl labelControl_Bad;
        private DevExpress.XtraEditors.LabelControl labelControl_Normal;
        private DevExpress.XtraEditors.PanelControl panelControl_DQ;
        private DevExpress.XtraEditors.SpinEdit spEdit_IdealPoints;
        private DevExpress.XtraEditors.LabelControl labelControl_Points;
        private DevExpress.XtraEditors.LabelControl labelControl_Rating;
        private DevExpress.XtraEditors.SpinEdit spEdit_AccelerationInKM;
        private DevExpress.XtraEditors.SpinEdit spEdit_AccelerationInHours;
        private DevExpress.XtraEditors.CheckEdit checkEdit_AveragingByDistance;
        private DevExpress.XtraEditors.CheckEdit checkEdit_AveragingByTime;
        private DevExpress.XtraEditors.LabelControl labelControl_Averaging;
        private DevExpress.XtraEditors.LabelControl labelControl_VeryBadSign;
        private DevExpress.XtraEditors.LabelControl labelControl_BadSign;
        private DevExpress.XtraEditors.LabelControl labelControl_NormalSign;
        private DevExpress.XtraEditors.LabelControl labelControl_GoodSign;
        private DevExpress.XtraEditors.LabelControl labelControl_IdealSign;
        private DevExpress.XtraEditors.SpinEdit spEdit_BadPoints;
        private DevExpress.XtraEditors.SpinEdit spEdit_NormalPoints;
        private DevExpress.XtraEditors.SpinEdit spEdit_GoodPoints;
        private DevExpress.XtraEditors.PanelControl panelControl_NumericParams;
        private DevExpress.XtraEditors.PanelControl panelControl_NumericParamsTop;
        private DevExpress.XtraEditors.LookUpEdit lookUpParamName;
        private DevExpress.XtraEditors.SimpleButton simpleButton_AddNumericControl;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl_NumericParams;
        private DevExpress.XtraTab.XtraTabPage tabPage_BooleanParams;
        private DevExpress.XtraEditors.PanelControl panelControl_BooleanParams;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl_BooleanParams;
        private DevExpress.XtraEditors.PanelControl panelControl_BooleanParamsTop;
        private DevExpress.XtraEditors.LookUpEdit lookUpBooleanParamName;
        private DevExpress.XtraEditors.SimpleButton simpleButton_AddBooleanControl;
    }
}
