namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    using AGInterfaces;

    public partial class LevelMainSettingsUC : BasicMainSettingsUC
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl mainPanel;
        private DevExpress.XtraEditors.LabelControl lblMinVal;
        private DevExpress.XtraEditors.LabelControl lblMaxVal;
        private DevExpress.XtraEditors.LabelControl lblAverageCalculation;
        private DevExpress.XtraEditors.CheckEdit chkAverageCalculation;
        private DevExpress.XtraEditors.CheckEdit chkRemoveThrows;
        private DevExpress.XtraEditors.SpinEdit extAcceptableDeviation;
        private DevExpress.XtraEditors.LabelControl lbAcceptableDeviation;
        private DevExpress.XtraEditors.SpinEdit extMathExpect;
        private DevExpress.XtraEditors.GroupControl functionTuning;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.PanelControl behaviorControl;
        private DevExpress.XtraEditors.SpinEdit extSkipBeforeOff;
        private DevExpress.XtraEditors.SpinEdit extSkipAfterOn;
        private DevExpress.XtraEditors.LabelControl lblSkipBeforeOff;
        private DevExpress.XtraEditors.LabelControl lblSkipAfterOn;
        private DevExpress.XtraEditors.SpinEdit extTuningMin;
        private DevExpress.XtraEditors.SpinEdit extTuningMax;
        private DevExpress.XtraEditors.LabelControl lblOffLowerLimit;
        private DevExpress.XtraEditors.LabelControl lblOffUpperLimit;
        private DevExpress.XtraEditors.CheckedComboBoxEdit extEmbeddedFilters;
        private DevExpress.XtraEditors.PanelControl mainSettingsControl;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl lblTare;
        private DevExpress.XtraEditors.ComboBoxEdit extTareRegistryName;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.PanelControl groupPanel;
        private DevExpress.XtraEditors.SpinEdit numUpperCriticalLimit;
        private DevExpress.XtraEditors.ImageComboBoxEdit cbxUpperCriticalImageFs;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit numLowerCriticalLimit;
        private DevExpress.XtraEditors.ImageComboBoxEdit cbxLowerCriticalImageFs;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit numLowerWarningLimit;
        private DevExpress.XtraEditors.ImageComboBoxEdit cbxLowerWarningImageFs;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SpinEdit numUpperWarningLimit;
        private DevExpress.XtraEditors.ImageComboBoxEdit cbxUpperWarningImageFs;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.CheckEdit chkIsSummaryLevel;
        private DevExpress.XtraEditors.SpinEdit extNoiseReduceTime;
        private DevExpress.XtraEditors.LabelControl lblNumConstAvgWin;
        private DevExpress.XtraEditors.CheckEdit chkReduceNoise;
        private ValueOrReestrPopupContainer lowerCriticalLimitPopupContainer;
        private ValueOrReestrPopupContainer upperCriticalLimitPopupContainer;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.groupPanel = new DevExpress.XtraEditors.PanelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.numLowerCriticalLimit = new DevExpress.XtraEditors.SpinEdit();
            this.cbxLowerCriticalImageFs = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.numLowerWarningLimit = new DevExpress.XtraEditors.SpinEdit();
            this.cbxLowerWarningImageFs = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.numUpperWarningLimit = new DevExpress.XtraEditors.SpinEdit();
            this.cbxUpperWarningImageFs = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.numUpperCriticalLimit = new DevExpress.XtraEditors.SpinEdit();
            this.cbxUpperCriticalImageFs = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.behaviorControl = new DevExpress.XtraEditors.PanelControl();
            this.mainSettingsControl = new DevExpress.XtraEditors.PanelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.lblMinVal = new DevExpress.XtraEditors.LabelControl();
            this.lblMaxVal = new DevExpress.XtraEditors.LabelControl();
            this.lowerCriticalLimitPopupContainer = new ValueOrReestrPopupContainer();
            this.upperCriticalLimitPopupContainer = new ValueOrReestrPopupContainer();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.extNoiseReduceTime = new DevExpress.XtraEditors.SpinEdit();
            this.lblNumConstAvgWin = new DevExpress.XtraEditors.LabelControl();
            this.chkReduceNoise = new DevExpress.XtraEditors.CheckEdit();
            this.extAcceptableDeviation = new DevExpress.XtraEditors.SpinEdit();
            this.lbAcceptableDeviation = new DevExpress.XtraEditors.LabelControl();
            this.chkRemoveThrows = new DevExpress.XtraEditors.CheckEdit();
            this.extMathExpect = new DevExpress.XtraEditors.SpinEdit();
            this.lblAverageCalculation = new DevExpress.XtraEditors.LabelControl();
            this.chkAverageCalculation = new DevExpress.XtraEditors.CheckEdit();
            this.extTareRegistryName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblTare = new DevExpress.XtraEditors.LabelControl();
            this.functionTuning = new DevExpress.XtraEditors.GroupControl();
            this.extEmbeddedFilters = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.extSkipBeforeOff = new DevExpress.XtraEditors.SpinEdit();
            this.extSkipAfterOn = new DevExpress.XtraEditors.SpinEdit();
            this.lblSkipBeforeOff = new DevExpress.XtraEditors.LabelControl();
            this.lblSkipAfterOn = new DevExpress.XtraEditors.LabelControl();
            this.extTuningMin = new DevExpress.XtraEditors.SpinEdit();
            this.extTuningMax = new DevExpress.XtraEditors.SpinEdit();
            this.lblOffLowerLimit = new DevExpress.XtraEditors.LabelControl();
            this.lblOffUpperLimit = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.chkIsSummaryLevel = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupPanel)).BeginInit();
            this.groupPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLowerCriticalLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLowerCriticalImageFs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLowerWarningLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLowerWarningImageFs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpperWarningLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxUpperWarningImageFs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpperCriticalLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxUpperCriticalImageFs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorControl)).BeginInit();
            this.behaviorControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainSettingsControl)).BeginInit();
            this.mainSettingsControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lowerCriticalLimitPopupContainer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upperCriticalLimitPopupContainer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extNoiseReduceTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReduceNoise.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extAcceptableDeviation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRemoveThrows.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extMathExpect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAverageCalculation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extTareRegistryName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionTuning)).BeginInit();
            this.functionTuning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extEmbeddedFilters.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extSkipBeforeOff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extSkipAfterOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extTuningMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extTuningMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsSummaryLevel.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.groupPanel);
            this.mainPanel.Controls.Add(this.behaviorControl);
            this.mainPanel.Controls.Add(this.functionTuning);
            this.mainPanel.Controls.Add(this.panelControl2);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(450, 426);
            this.mainPanel.TabIndex = 0;
            // 
            // groupPanel
            // 
            this.groupPanel.Controls.Add(this.groupControl1);
            this.groupPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel.Location = new System.Drawing.Point(0, 300);
            this.groupPanel.Name = "groupPanel";
            this.groupPanel.Size = new System.Drawing.Size(450, 126);
            this.groupPanel.TabIndex = 3;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.numLowerCriticalLimit);
            this.groupControl1.Controls.Add(this.cbxLowerCriticalImageFs);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.numLowerWarningLimit);
            this.groupControl1.Controls.Add(this.cbxLowerWarningImageFs);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.numUpperWarningLimit);
            this.groupControl1.Controls.Add(this.cbxUpperWarningImageFs);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.numUpperCriticalLimit);
            this.groupControl1.Controls.Add(this.cbxUpperCriticalImageFs);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(2, 2);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(446, 122);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Уставки АПС";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(7, 99);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(66, 13);
            this.labelControl2.TabIndex = 9;
            this.labelControl2.Text = "Нижний АПС";
            // 
            // numLowerCriticalLimit
            // 
            this.numLowerCriticalLimit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numLowerCriticalLimit.Location = new System.Drawing.Point(132, 96);
            this.numLowerCriticalLimit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.numLowerCriticalLimit.Name = "numLowerCriticalLimit";
            this.numLowerCriticalLimit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.numLowerCriticalLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numLowerCriticalLimit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.numLowerCriticalLimit.Size = new System.Drawing.Size(75, 20);
            this.numLowerCriticalLimit.TabIndex = 10;
            // 
            // cbxLowerCriticalImageFs
            // 
            this.cbxLowerCriticalImageFs.Location = new System.Drawing.Point(214, 96);
            this.cbxLowerCriticalImageFs.Name = "cbxLowerCriticalImageFs";
            this.cbxLowerCriticalImageFs.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cbxLowerCriticalImageFs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxLowerCriticalImageFs.Properties.DropDownRows = 12;
            this.cbxLowerCriticalImageFs.Size = new System.Drawing.Size(153, 20);
            this.cbxLowerCriticalImageFs.TabIndex = 11;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(7, 75);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(74, 13);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "Нижний АЗ";
            // 
            // numLowerWarningLimit
            // 
            this.numLowerWarningLimit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numLowerWarningLimit.Location = new System.Drawing.Point(132, 72);
            this.numLowerWarningLimit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.numLowerWarningLimit.Name = "numLowerWarningLimit";
            this.numLowerWarningLimit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.numLowerWarningLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numLowerWarningLimit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.numLowerWarningLimit.Size = new System.Drawing.Size(75, 20);
            this.numLowerWarningLimit.TabIndex = 7;
            // 
            // cbxLowerWarningImageFs
            // 
            this.cbxLowerWarningImageFs.Location = new System.Drawing.Point(214, 72);
            this.cbxLowerWarningImageFs.Name = "cbxLowerWarningImageFs";
            this.cbxLowerWarningImageFs.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cbxLowerWarningImageFs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxLowerWarningImageFs.Properties.DropDownRows = 12;
            this.cbxLowerWarningImageFs.Size = new System.Drawing.Size(153, 20);
            this.cbxLowerWarningImageFs.TabIndex = 8;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(7, 51);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(74, 13);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "Верхний АЗ";
            // 
            // numUpperWarningLimit
            // 
            this.numUpperWarningLimit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numUpperWarningLimit.Location = new System.Drawing.Point(132, 48);
            this.numUpperWarningLimit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.numUpperWarningLimit.Name = "numUpperWarningLimit";
            this.numUpperWarningLimit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.numUpperWarningLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numUpperWarningLimit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.numUpperWarningLimit.Size = new System.Drawing.Size(75, 20);
            this.numUpperWarningLimit.TabIndex = 4;
            // 
            // cbxUpperWarningImageFs
            // 
            this.cbxUpperWarningImageFs.Location = new System.Drawing.Point(214, 48);
            this.cbxUpperWarningImageFs.Name = "cbxUpperWarningImageFs";
            this.cbxUpperWarningImageFs.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cbxUpperWarningImageFs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxUpperWarningImageFs.Properties.DropDownRows = 12;
            this.cbxUpperWarningImageFs.Size = new System.Drawing.Size(153, 20);
            this.cbxUpperWarningImageFs.TabIndex = 5;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(7, 27);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(66, 13);
            this.labelControl5.TabIndex = 0;
            this.labelControl5.Text = "Верхний АПС";
            // 
            // numUpperCriticalLimit
            // 
            this.numUpperCriticalLimit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numUpperCriticalLimit.Location = new System.Drawing.Point(132, 24);
            this.numUpperCriticalLimit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.numUpperCriticalLimit.Name = "numUpperCriticalLimit";
            this.numUpperCriticalLimit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.numUpperCriticalLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numUpperCriticalLimit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.numUpperCriticalLimit.Size = new System.Drawing.Size(75, 20);
            this.numUpperCriticalLimit.TabIndex = 1;
            // 
            // cbxUpperCriticalImageFs
            // 
            this.cbxUpperCriticalImageFs.Location = new System.Drawing.Point(214, 24);
            this.cbxUpperCriticalImageFs.Name = "cbxUpperCriticalImageFs";
            this.cbxUpperCriticalImageFs.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cbxUpperCriticalImageFs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxUpperCriticalImageFs.Properties.DropDownRows = 12;
            this.cbxUpperCriticalImageFs.Size = new System.Drawing.Size(153, 20);
            this.cbxUpperCriticalImageFs.TabIndex = 2;
            // 
            // behaviorControl
            // 
            this.behaviorControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.behaviorControl.Controls.Add(this.mainSettingsControl);
            this.behaviorControl.Controls.Add(this.panelControl1);
            this.behaviorControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.behaviorControl.Location = new System.Drawing.Point(0, 149);
            this.behaviorControl.Name = "behaviorControl";
            this.behaviorControl.Size = new System.Drawing.Size(450, 151);
            this.behaviorControl.TabIndex = 2;
            // 
            // mainSettingsControl
            // 
            this.mainSettingsControl.Controls.Add(this.labelControl12);
            this.mainSettingsControl.Controls.Add(this.lblMinVal);
            this.mainSettingsControl.Controls.Add(this.lblMaxVal);
            this.mainSettingsControl.Controls.Add(this.lowerCriticalLimitPopupContainer);
            this.mainSettingsControl.Controls.Add(this.upperCriticalLimitPopupContainer);
            this.mainSettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSettingsControl.Location = new System.Drawing.Point(0, 105);
            this.mainSettingsControl.Name = "mainSettingsControl";
            this.mainSettingsControl.Size = new System.Drawing.Size(450, 46);
            this.mainSettingsControl.TabIndex = 1;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(9, 5);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(69, 13);
            this.labelControl12.TabIndex = 0;
            this.labelControl12.Text = "Метод инжиниринга";
            // 
            // lblMinVal
            // 
            this.lblMinVal.Location = new System.Drawing.Point(21, 24);
            this.lblMinVal.Name = "lblMinVal";
            this.lblMinVal.Size = new System.Drawing.Size(44, 13);
            this.lblMinVal.TabIndex = 1;
            this.lblMinVal.Text = "Нижняя граница";
            // 
            // lblMaxVal
            // 
            this.lblMaxVal.Location = new System.Drawing.Point(186, 24);
            this.lblMaxVal.Name = "lblMaxVal";
            this.lblMaxVal.Size = new System.Drawing.Size(48, 13);
            this.lblMaxVal.TabIndex = 3;
            this.lblMaxVal.Text = "Верхняя граница";
            // 
            // lowerCriticalLimitPopupContainer
            // 
            this.lowerCriticalLimitPopupContainer.Location = new System.Drawing.Point(91, 21);
            this.lowerCriticalLimitPopupContainer.Name = "lowerCriticalLimitPopupContainer";
            this.lowerCriticalLimitPopupContainer.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lowerCriticalLimitPopupContainer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lowerCriticalLimitPopupContainer.Properties.IsFloat = true;
            this.lowerCriticalLimitPopupContainer.Properties.MaxValue = null;
            this.lowerCriticalLimitPopupContainer.Properties.MinValue = null;
            this.lowerCriticalLimitPopupContainer.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.lowerCriticalLimitPopupContainer.Properties.ShowPopupCloseButton = false;
            this.lowerCriticalLimitPopupContainer.Size = new System.Drawing.Size(75, 20);
            this.lowerCriticalLimitPopupContainer.TabIndex = 2;
            // 
            // upperCriticalLimitPopupContainer
            // 
            this.upperCriticalLimitPopupContainer.Location = new System.Drawing.Point(259, 21);
            this.upperCriticalLimitPopupContainer.Name = "upperCriticalLimitPopupContainer";
            this.upperCriticalLimitPopupContainer.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.upperCriticalLimitPopupContainer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.upperCriticalLimitPopupContainer.Properties.IsFloat = true;
            this.upperCriticalLimitPopupContainer.Properties.MaxValue = null;
            this.upperCriticalLimitPopupContainer.Properties.MinValue = null;
            this.upperCriticalLimitPopupContainer.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.upperCriticalLimitPopupContainer.Properties.ShowPopupCloseButton = false;
            this.upperCriticalLimitPopupContainer.Size = new System.Drawing.Size(75, 20);
            this.upperCriticalLimitPopupContainer.TabIndex = 4;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.extNoiseReduceTime);
            this.panelControl1.Controls.Add(this.lblNumConstAvgWin);
            this.panelControl1.Controls.Add(this.chkReduceNoise);
            this.panelControl1.Controls.Add(this.extAcceptableDeviation);
            this.panelControl1.Controls.Add(this.lbAcceptableDeviation);
            this.panelControl1.Controls.Add(this.chkRemoveThrows);
            this.panelControl1.Controls.Add(this.extMathExpect);
            this.panelControl1.Controls.Add(this.lblAverageCalculation);
            this.panelControl1.Controls.Add(this.chkAverageCalculation);
            this.panelControl1.Controls.Add(this.extTareRegistryName);
            this.panelControl1.Controls.Add(this.lblTare);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(450, 105);
            this.panelControl1.TabIndex = 0;
            // 
            // extNoiseReduceTime
            // 
            this.extNoiseReduceTime.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.extNoiseReduceTime.Enabled = false;
            this.extNoiseReduceTime.Location = new System.Drawing.Point(332, 56);
            this.extNoiseReduceTime.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.extNoiseReduceTime.Name = "extNoiseReduceTime";
            this.extNoiseReduceTime.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.extNoiseReduceTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.extNoiseReduceTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.extNoiseReduceTime.Properties.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.extNoiseReduceTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.extNoiseReduceTime.Size = new System.Drawing.Size(63, 20);
            this.extNoiseReduceTime.TabIndex = 9;
            // 
            // lblNumConstAvgWin
            // 
            this.lblNumConstAvgWin.Enabled = false;
            this.lblNumConstAvgWin.Location = new System.Drawing.Point(141, 59);
            this.lblNumConstAvgWin.Name = "lblNumConstAvgWin";
            this.lblNumConstAvgWin.Size = new System.Drawing.Size(108, 13);
            this.lblNumConstAvgWin.TabIndex = 8;
            this.lblNumConstAvgWin.Text = "Количество временных интервалов";
            // 
            // chkReduceNoise
            // 
            this.chkReduceNoise.Location = new System.Drawing.Point(9, 56);
            this.chkReduceNoise.Name = "chkReduceNoise";
            this.chkReduceNoise.Properties.Caption = "Обрабатывать шум";
            this.chkReduceNoise.Size = new System.Drawing.Size(126, 19);
            this.chkReduceNoise.TabIndex = 7;
            this.chkReduceNoise.CheckedChanged += new System.EventHandler(this.chkReduceNoise_CheckedChanged);
            // 
            // extAcceptableDeviation
            // 
            this.extAcceptableDeviation.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.extAcceptableDeviation.Enabled = false;
            this.extAcceptableDeviation.Location = new System.Drawing.Point(332, 32);
            this.extAcceptableDeviation.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.extAcceptableDeviation.Name = "extAcceptableDeviation";
            this.extAcceptableDeviation.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.extAcceptableDeviation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.extAcceptableDeviation.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.extAcceptableDeviation.Properties.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.extAcceptableDeviation.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.extAcceptableDeviation.Size = new System.Drawing.Size(63, 20);
            this.extAcceptableDeviation.TabIndex = 6;
            // 
            // lbAcceptableDeviation
            // 
            this.lbAcceptableDeviation.Enabled = false;
            this.lbAcceptableDeviation.Location = new System.Drawing.Point(141, 35);
            this.lbAcceptableDeviation.Name = "lbAcceptableDeviation";
            this.lbAcceptableDeviation.Size = new System.Drawing.Size(117, 13);
            this.lbAcceptableDeviation.TabIndex = 5;
            this.lbAcceptableDeviation.Text = "Вариация 2 АВАР, %";
            // 
            // chkRemoveThrows
            // 
            this.chkRemoveThrows.Location = new System.Drawing.Point(9, 32);
            this.chkRemoveThrows.Name = "chkRemoveThrows";
            this.chkRemoveThrows.Properties.Caption = "Отсеивать выбросы";
            this.chkRemoveThrows.Size = new System.Drawing.Size(126, 19);
            this.chkRemoveThrows.TabIndex = 4;
            this.chkRemoveThrows.CheckedChanged += new System.EventHandler(this.ChkRemoveThrowsCheckedChanged);
            // 
            // extMathExpect
            // 
            this.extMathExpect.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.extMathExpect.Enabled = false;
            this.extMathExpect.Location = new System.Drawing.Point(332, 80);
            this.extMathExpect.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.extMathExpect.Name = "extMathExpect";
            this.extMathExpect.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.extMathExpect.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.extMathExpect.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.extMathExpect.Properties.MaxValue = new decimal(new int[] {
            4320,
            0,
            0,
            0});
            this.extMathExpect.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.extMathExpect.Size = new System.Drawing.Size(63, 20);
            this.extMathExpect.TabIndex = 3;
            // 
            // lblAverageCalculation
            // 
            this.lblAverageCalculation.Enabled = false;
            this.lblAverageCalculation.Location = new System.Drawing.Point(141, 83);
            this.lblAverageCalculation.Name = "lblAverageCalculation";
            this.lblAverageCalculation.Size = new System.Drawing.Size(150, 13);
            this.lblAverageCalculation.TabIndex = 2;
            this.lblAverageCalculation.Text = "Время мат. ожидания до выхода, мин";
            // 
            // chkAverageCalculation
            // 
            this.chkAverageCalculation.Location = new System.Drawing.Point(9, 80);
            this.chkAverageCalculation.Name = "chkAverageCalculation";
            this.chkAverageCalculation.Properties.Caption = "Вычислять мат. ожидание";
            this.chkAverageCalculation.Size = new System.Drawing.Size(126, 19);
            this.chkAverageCalculation.TabIndex = 1;
            this.chkAverageCalculation.CheckedChanged += new System.EventHandler(this.ChkRemoveThrowsCheckedChanged);
            // 
            // extTareRegistryName
            // 
            this.extTareRegistryName.Location = new System.Drawing.Point(91, 6);
            this.extTareRegistryName.Name = "extTareRegistryName";
            this.extTareRegistryName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, false, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.extTareRegistryName.Size = new System.Drawing.Size(158, 20);
            this.extTareRegistryName.TabIndex = 0;
            this.extTareRegistryName.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.extTareRegistryName_QueryPopUp);
            this.extTareRegistryName.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.extTareRegistryName_ButtonPressed);
            this.extTareRegistryName.EditValueChanged += new System.EventHandler(this.extTareRegistryName_EditValueChanged);
            this.extTareRegistryName.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.extTareRegistryName_EditValueChanging);
            this.extTareRegistryName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.extTareRegistryName_KeyPress);
            // 
            // lblTare
            // 
            this.lblTare.Location = new System.Drawing.Point(9, 9);
            this.lblTare.Name = "lblTare";
            this.lblTare.Size = new System.Drawing.Size(26, 13);
            this.lblTare.TabIndex = 0;
            this.lblTare.Text = "Название уровня";
            // 
            // functionTuning
            // 
            this.functionTuning.Controls.Add(this.extEmbeddedFilters);
            this.functionTuning.Controls.Add(this.extSkipBeforeOff);
            this.functionTuning.Controls.Add(this.extSkipAfterOn);
            this.functionTuning.Controls.Add(this.lblSkipBeforeOff);
            this.functionTuning.Controls.Add(this.lblSkipAfterOn);
            this.functionTuning.Controls.Add(this.extTuningMin);
            this.functionTuning.Controls.Add(this.extTuningMax);
            this.functionTuning.Controls.Add(this.lblOffLowerLimit);
            this.functionTuning.Controls.Add(this.lblOffUpperLimit);
            this.functionTuning.Controls.Add(this.labelControl13);
            this.functionTuning.Dock = System.Windows.Forms.DockStyle.Top;
            this.functionTuning.Location = new System.Drawing.Point(0, 28);
            this.functionTuning.Name = "functionTuning";
            this.functionTuning.Size = new System.Drawing.Size(450, 121);
            this.functionTuning.TabIndex = 1;
            this.functionTuning.Text = "Автонастройка размаха уровня";
            // 
            // extEmbeddedFilters
            // 
            this.extEmbeddedFilters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.extEmbeddedFilters.Location = new System.Drawing.Point(9, 43);
            this.extEmbeddedFilters.Name = "extEmbeddedFilters";
            this.extEmbeddedFilters.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.extEmbeddedFilters.Properties.DisplayMember = "ParamLabel";
            this.extEmbeddedFilters.Properties.ValueMember = "ParamGuid";
            this.extEmbeddedFilters.Size = new System.Drawing.Size(435, 20);
            this.extEmbeddedFilters.TabIndex = 1;
            // 
            // extSkipBeforeOff
            // 
            this.extSkipBeforeOff.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.extSkipBeforeOff.Location = new System.Drawing.Point(332, 93);
            this.extSkipBeforeOff.Name = "extSkipBeforeOff";
            this.extSkipBeforeOff.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.extSkipBeforeOff.Properties.IsFloatValue = false;
            this.extSkipBeforeOff.Properties.Mask.EditMask = "N00";
            this.extSkipBeforeOff.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.extSkipBeforeOff.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.extSkipBeforeOff.Size = new System.Drawing.Size(53, 20);
            this.extSkipBeforeOff.TabIndex = 9;
            // 
            // extSkipAfterOn
            // 
            this.extSkipAfterOn.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.extSkipAfterOn.Location = new System.Drawing.Point(332, 67);
            this.extSkipAfterOn.Name = "extSkipAfterOn";
            this.extSkipAfterOn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.extSkipAfterOn.Properties.IsFloatValue = false;
            this.extSkipAfterOn.Properties.Mask.EditMask = "N00";
            this.extSkipAfterOn.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.extSkipAfterOn.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.extSkipAfterOn.Size = new System.Drawing.Size(53, 20);
            this.extSkipAfterOn.TabIndex = 7;
            // 
            // lblSkipBeforeOff
            // 
            this.lblSkipBeforeOff.Location = new System.Drawing.Point(186, 96);
            this.lblSkipBeforeOff.Name = "lblSkipBeforeOff";
            this.lblSkipBeforeOff.Size = new System.Drawing.Size(130, 13);
            this.lblSkipBeforeOff.TabIndex = 8;
            this.lblSkipBeforeOff.Text = "Время до выхода на режим";
            // 
            // lblSkipAfterOn
            // 
            this.lblSkipAfterOn.Location = new System.Drawing.Point(186, 70);
            this.lblSkipAfterOn.Name = "lblSkipAfterOn";
            this.lblSkipAfterOn.Size = new System.Drawing.Size(117, 13);
            this.lblSkipAfterOn.TabIndex = 6;
            this.lblSkipAfterOn.Text = "Вариация 2 ВКЛ";
            // 
            // extTuningMin
            // 
            this.extTuningMin.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.extTuningMin.Location = new System.Drawing.Point(121, 93);
            this.extTuningMin.Name = "extTuningMin";
            this.extTuningMin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.extTuningMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.extTuningMin.Properties.IsFloatValue = false;
            this.extTuningMin.Properties.Mask.EditMask = "N00";
            this.extTuningMin.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.extTuningMin.Size = new System.Drawing.Size(53, 20);
            this.extTuningMin.TabIndex = 5;
            // 
            // extTuningMax
            // 
            this.extTuningMax.EditValue = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this.extTuningMax.Location = new System.Drawing.Point(121, 67);
            this.extTuningMax.Name = "extTuningMax";
            this.extTuningMax.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.extTuningMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.extTuningMax.Properties.IsFloatValue = false;
            this.extTuningMax.Properties.Mask.EditMask = "N00";
            this.extTuningMax.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.extTuningMax.Size = new System.Drawing.Size(53, 20);
            this.extTuningMax.TabIndex = 3;
            // 
            // lblOffLowerLimit
            // 
            this.lblOffLowerLimit.Location = new System.Drawing.Point(9, 96);
            this.lblOffLowerLimit.Name = "lblOffLowerLimit";
            this.lblOffLowerLimit.Size = new System.Drawing.Size(94, 13);
            this.lblOffLowerLimit.TabIndex = 4;
            this.lblOffLowerLimit.Text = "Вариация 2 АЗ";
            // 
            // lblOffUpperLimit
            // 
            this.lblOffUpperLimit.Location = new System.Drawing.Point(9, 70);
            this.lblOffUpperLimit.Name = "lblOffUpperLimit";
            this.lblOffUpperLimit.Size = new System.Drawing.Size(94, 13);
            this.lblOffUpperLimit.TabIndex = 2;
            this.lblOffUpperLimit.Text = "Вариация 2 ВЫКЛ";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(9, 24);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(157, 13);
            this.labelControl13.TabIndex = 0;
            this.labelControl13.Text = "Фильтры, встроенные в размах";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.chkIsSummaryLevel);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(450, 28);
            this.panelControl2.TabIndex = 0;
            // 
            // chkIsSummaryLevel
            // 
            this.chkIsSummaryLevel.Location = new System.Drawing.Point(9, 5);
            this.chkIsSummaryLevel.Name = "chkIsSummaryLevel";
            this.chkIsSummaryLevel.Properties.Caption = "Суммарный уровень";
            this.chkIsSummaryLevel.Size = new System.Drawing.Size(126, 19);
            this.chkIsSummaryLevel.TabIndex = 0;
            this.chkIsSummaryLevel.CheckedChanged += new System.EventHandler(this.chkIsSummaryLevel_CheckedChanged);
            // 
            // LevelMainSettingsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Name = "LevelMainSettingsUC";
            this.Size = new System.Drawing.Size(450, 426);
            this.Load += new System.EventHandler(this.LevelMainSettingsUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupPanel)).EndInit();
            this.groupPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLowerCriticalLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLowerCriticalImageFs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLowerWarningLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLowerWarningImageFs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpperWarningLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxUpperWarningImageFs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpperCriticalLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxUpperCriticalImageFs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorControl)).EndInit();
            this.behaviorControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSettingsControl)).EndInit();
            this.mainSettingsControl.ResumeLayout(false);
            this.mainSettingsControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lowerCriticalLimitPopupContainer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upperCriticalLimitPopupContainer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extNoiseReduceTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReduceNoise.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extAcceptableDeviation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRemoveThrows.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extMathExpect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAverageCalculation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extTareRegistryName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionTuning)).EndInit();
            this.functionTuning.ResumeLayout(false);
            this.functionTuning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extEmbeddedFilters.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extSkipBeforeOff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extSkipAfterOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extTuningMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extTuningMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkIsSummaryLevel.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        [TranslatableAttribute]
		public string StrGroupEditingToolTip = "Изменение формулы группировки сигнала";
    }
}
