namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    partial class WorkingTimeControlUC 
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

       
        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.gcWorkingTime = new DevExpress.XtraEditors.GroupControl();
            this.SEMinimumParkTime = new DevExpress.XtraEditors.SpinEdit();
            this.SEMaximumDrivingTime = new DevExpress.XtraEditors.SpinEdit();
            this.lblMinimumParkTime = new DevExpress.XtraEditors.LabelControl();
            this.lblMaximumDrivingTime = new DevExpress.XtraEditors.LabelControl();
            this.ceOvertimeControlEnabled = new DevExpress.XtraEditors.CheckEdit();
            this.gcIdletimeControl = new DevExpress.XtraEditors.GroupControl();
            this.ceIdletimeControlEnabled = new DevExpress.XtraEditors.CheckEdit();
            this.SEMaximumRestTime = new DevExpress.XtraEditors.SpinEdit();
            this.lblMaximumRestTime = new DevExpress.XtraEditors.LabelControl();
            this.gcControlMultitasking = new DevExpress.XtraEditors.GroupControl();
            this.ceTaskControlEnabled = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gcWorkingTime)).BeginInit();
            this.gcWorkingTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceOvertimeControlEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SEMinimumParkTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SEMaximumDrivingTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcIdletimeControl)).BeginInit();
            this.gcIdletimeControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceIdletimeControlEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SEMaximumRestTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcControlMultitasking)).BeginInit();
            this.gcControlMultitasking.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceTaskControlEnabled.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gcWorkingTime
            // 
            this.gcWorkingTime.Controls.Add(this.ceOvertimeControlEnabled);
            this.gcWorkingTime.Controls.Add(this.SEMinimumParkTime);
            this.gcWorkingTime.Controls.Add(this.SEMaximumDrivingTime);
            this.gcWorkingTime.Controls.Add(this.lblMinimumParkTime);
            this.gcWorkingTime.Controls.Add(this.lblMaximumDrivingTime);
            this.gcWorkingTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.gcWorkingTime.Location = new System.Drawing.Point(0, 52);
            this.gcWorkingTime.Name = "gcWorkingTime";
            this.gcWorkingTime.Size = new System.Drawing.Size(327, 102);
            this.gcWorkingTime.TabIndex = 0;
            this.gcWorkingTime.Text = "Проверка рабочего времени";
            // 
            // SEMinimumParkTime
            // 
            this.SEMinimumParkTime.EditValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.SEMinimumParkTime.Enabled = false;
            this.SEMinimumParkTime.Location = new System.Drawing.Point(174, 72);
            this.SEMinimumParkTime.Name = "SEMinimumParkTime";
            this.SEMinimumParkTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SEMinimumParkTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.SEMinimumParkTime.Properties.MaxValue = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.SEMinimumParkTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.SEMinimumParkTime.Size = new System.Drawing.Size(65, 20);
            this.SEMinimumParkTime.TabIndex = 4;
            // 
            // SEMaximumDrivingTime
            // 
            this.SEMaximumDrivingTime.EditValue = new decimal(new int[] {
            270,
            0,
            0,
            0});
            this.SEMaximumDrivingTime.Enabled = false;
            this.SEMaximumDrivingTime.Location = new System.Drawing.Point(174, 46);
            this.SEMaximumDrivingTime.Name = "SEMaximumDrivingTime";
            this.SEMaximumDrivingTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SEMaximumDrivingTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.SEMaximumDrivingTime.Properties.MaxValue = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.SEMaximumDrivingTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.SEMaximumDrivingTime.Size = new System.Drawing.Size(65, 20);
            this.SEMaximumDrivingTime.TabIndex = 2;
            // 
            // lblMinimumParkTime
            // 
            this.lblMinimumParkTime.Enabled = false;
            this.lblMinimumParkTime.Location = new System.Drawing.Point(28, 75);
            this.lblMinimumParkTime.Name = "lblMinimumParkTime";
            this.lblMinimumParkTime.Size = new System.Drawing.Size(104, 13);
            this.lblMinimumParkTime.TabIndex = 3;
            this.lblMinimumParkTime.Text = "Минимальное время";
            // 
            // lblMaximumDrivingTime
            // 
            this.lblMaximumDrivingTime.Enabled = false;
            this.lblMaximumDrivingTime.Location = new System.Drawing.Point(28, 49);
            this.lblMaximumDrivingTime.Name = "lblMaximumDrivingTime";
            this.lblMaximumDrivingTime.Size = new System.Drawing.Size(121, 13);
            this.lblMaximumDrivingTime.TabIndex = 1;
            this.lblMaximumDrivingTime.Text = "Максимальное время";
            // 
            // ceOvertimeControlEnabled
            // 
            this.ceOvertimeControlEnabled.Location = new System.Drawing.Point(14, 24);
            this.ceOvertimeControlEnabled.Name = "ceOvertimeControlEnabled";
            this.ceOvertimeControlEnabled.Properties.Caption = "Включено";
            this.ceOvertimeControlEnabled.Size = new System.Drawing.Size(75, 19);
            this.ceOvertimeControlEnabled.TabIndex = 0;
            this.ceOvertimeControlEnabled.CheckedChanged += new System.EventHandler(this.ceOvertimeControlEnabled_CheckedChanged);
            // 
            // gcIdletimeControl
            // 
            this.gcIdletimeControl.Controls.Add(this.ceIdletimeControlEnabled);
            this.gcIdletimeControl.Controls.Add(this.SEMaximumRestTime);
            this.gcIdletimeControl.Controls.Add(this.lblMaximumRestTime);
            this.gcIdletimeControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.gcIdletimeControl.Location = new System.Drawing.Point(0, 154);
            this.gcIdletimeControl.Name = "gcIdletimeControl";
            this.gcIdletimeControl.Size = new System.Drawing.Size(327, 75);
            this.gcIdletimeControl.TabIndex = 9;
            this.gcIdletimeControl.Text = "Контроль превышения времени стоянки";
            // 
            // ceIdletimeControlEnabled
            // 
            this.ceIdletimeControlEnabled.Location = new System.Drawing.Point(14, 24);
            this.ceIdletimeControlEnabled.Name = "ceIdletimeControlEnabled";
            this.ceIdletimeControlEnabled.Properties.Caption = "Включено";
            this.ceIdletimeControlEnabled.Size = new System.Drawing.Size(75, 19);
            this.ceIdletimeControlEnabled.TabIndex = 0;
            this.ceIdletimeControlEnabled.CheckedChanged += new System.EventHandler(this.ceIdletimeControlEnabled_CheckedChanged);
            // 
            // SEMaximumRestTime
            // 
            this.SEMaximumRestTime.EditValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.SEMaximumRestTime.Enabled = false;
            this.SEMaximumRestTime.Location = new System.Drawing.Point(174, 46);
            this.SEMaximumRestTime.Name = "SEMaximumRestTime";
            this.SEMaximumRestTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SEMaximumRestTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.SEMaximumRestTime.Properties.MaxValue = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.SEMaximumRestTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.SEMaximumRestTime.Size = new System.Drawing.Size(65, 20);
            this.SEMaximumRestTime.TabIndex = 2;
            // 
            // lblMaximumRestTime
            // 
            this.lblMaximumRestTime.Enabled = false;
            this.lblMaximumRestTime.Location = new System.Drawing.Point(28, 49);
            this.lblMaximumRestTime.Name = "lblMaximumRestTime";
            this.lblMaximumRestTime.Size = new System.Drawing.Size(108, 13);
            this.lblMaximumRestTime.TabIndex = 1;
            this.lblMaximumRestTime.Text = "Максимальное время стоянки";
            // 
            // gcControlMultitasking
            // 
            this.gcControlMultitasking.Controls.Add(this.ceTaskControlEnabled);
            this.gcControlMultitasking.Dock = System.Windows.Forms.DockStyle.Top;
            this.gcControlMultitasking.Location = new System.Drawing.Point(0, 0);
            this.gcControlMultitasking.Name = "gcControlMultitasking";
            this.gcControlMultitasking.Size = new System.Drawing.Size(327, 52);
            this.gcControlMultitasking.TabIndex = 10;
            this.gcControlMultitasking.Text = "Контроль выполнения одного задания за раз";
            // 
            // ceTaskControlEnabled
            // 
            this.ceTaskControlEnabled.Location = new System.Drawing.Point(14, 24);
            this.ceTaskControlEnabled.Name = "ceTaskControlEnabled";
            this.ceTaskControlEnabled.Properties.Caption = "Включено";
            this.ceTaskControlEnabled.Size = new System.Drawing.Size(75, 19);
            this.ceTaskControlEnabled.TabIndex = 0;
            // 
            // WorkingTimeControlUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gcIdletimeControl);
            this.Controls.Add(this.gcWorkingTime);
            this.Controls.Add(this.gcControlMultitasking);
            this.Name = "WorkingTimeControlUC";
            this.Size = new System.Drawing.Size(381, 279);
            this.Load += new System.EventHandler(this.WorkingTimeControlUC_Load);
            this.Controls.SetChildIndex(this.gcControlMultitasking, 0);
            this.Controls.SetChildIndex(this.gcWorkingTime, 0);
            this.Controls.SetChildIndex(this.gcIdletimeControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gcWorkingTime)).EndInit();
            this.gcWorkingTime.ResumeLayout(false);
            this.gcWorkingTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceOvertimeControlEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SEMinimumParkTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SEMaximumDrivingTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcIdletimeControl)).EndInit();
            this.gcIdletimeControl.ResumeLayout(false);
            this.gcIdletimeControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceIdletimeControlEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SEMaximumRestTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcControlMultitasking)).EndInit();
            this.gcControlMultitasking.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceTaskControlEnabled.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl gcWorkingTime;
        private DevExpress.XtraEditors.SpinEdit SEMaximumDrivingTime;
        private DevExpress.XtraEditors.SpinEdit SEMinimumParkTime;
        private DevExpress.XtraEditors.LabelControl lblMaximumDrivingTime;
        private DevExpress.XtraEditors.LabelControl lblMinimumParkTime;
        private DevExpress.XtraEditors.GroupControl gcIdletimeControl;
        private DevExpress.XtraEditors.SpinEdit SEMaximumRestTime;
        private DevExpress.XtraEditors.LabelControl lblMaximumRestTime;
        private DevExpress.XtraEditors.CheckEdit ceOvertimeControlEnabled;
        private DevExpress.XtraEditors.CheckEdit ceIdletimeControlEnabled;
        private DevExpress.XtraEditors.GroupControl gcControlMultitasking;
        private DevExpress.XtraEditors.CheckEdit ceTaskControlEnabled;
    }
}
