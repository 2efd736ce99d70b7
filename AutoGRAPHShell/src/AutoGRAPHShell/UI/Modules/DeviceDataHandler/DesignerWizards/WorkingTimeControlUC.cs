/*
 * Edits the settings of one designer wizard step with three checks: task execution, working time
 * overtime (a maximum and a minimum value) and idle time (a maximum value). GetSettings copies the
 * checkbox states and spin edit values into a WorkingTimeControlSettings object. RestoreSettings
 * writes such an object back to the controls, then reruns both enable handlers so the dependent
 * labels and spin edits match the restored checkboxes. On load, the base panel's bottom and right
 * areas are hidden.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
	public class WorkingTimeControlUC : BasicUC
	{
		public WorkingTimeControlUC()
		{
            InitializeComponent();
		}

        /// <summary>
        /// Hands all arguments to the base constructor, which runs before the controls are built
        /// here.
        /// </summary>
        public WorkingTimeControlUC(IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
        }

        void ConsumptionControlForm_Load(object sender, EventArgs e)
        {
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
        }

        /// <summary>
        /// A spin edit with a null EditValue yields 0m; any non-null value must be a boxed decimal,
        /// or the cast throws InvalidCastException.
        /// </summary>
        public override BasicSettings GetSettings()
        {
            WorkingTimeControlSettings settings = new WorkingTimeControlSettings()
            {
                TaskControlEnabled = spCheckEdit.Checked,
                OvertimeControlEnabled = maxDrivingTimeOvertimeCheckEdit.Checked,
                MaximumDrivingTime = (decimal)(maxDrivintTimeSpinEdit.EditValue ?? 0m),
                MinimumParkTime = (decimal)(minEngineIdlingTimeSpinEdit.EditValue ?? 0m),
                IdletimeControlEnabled = idleTimeControlCheckEdit.Checked,
                MaximumRestTime = (decimal)(maxIdleTimeSpinEdit.EditValue ?? 0m)
            };

            return settings;
        }

        /// <summary>
        /// Input that is not a WorkingTimeControlSettings, including null, is ignored and the
        /// controls keep their current values.
        /// </summary>
        public override void RestoreSettings(BasicSettings settings)
        {
            var currSettings = settings as WorkingTimeControlSettings;

            if (currSettings == null)
                return;

            spCheckEdit.Checked = currSettings.TaskControlEnabled;
            maxDrivingTimeOvertimeCheckEdit.Checked = currSettings.OvertimeControlEnabled;
            maxDrivintTimeSpinEdit.EditValue = currSettings.MaximumDrivingTime;
            minEngineIdlingTimeSpinEdit.EditValue = currSettings.MinimumParkTime;
            // Called directly so the enabled state follows the restored checkbox even when Checked
            // kept its old value and no CheckedChanged event fired.
            maxDrivingTimeOvertimeCheckEdit_CheckedChanged(maxDrivingTimeOvertimeCheckEdit, EventArgs.Empty);
            idleTimeControlCheckEdit.Checked = currSettings.IdletimeControlEnabled;
            maxIdleTimeSpinEdit.EditValue = currSettings.MaximumRestTime;
            idleTimeControlCheckEdit_CheckedChanged(idleTimeControlCheckEdit, EventArgs.Empty);
        }

        void maxDrivingTimeOvertimeCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // One checkbox toggles two labels and two spin edits together; when it is unchecked
            // they are disabled but keep their values, and GetSettings still returns those values.
            labelControl1.Enabled = labelControl2.Enabled = maxDrivintTimeSpinEdit.Enabled = minEngineIdlingTimeSpinEdit.Enabled = maxDrivingTimeOvertimeCheckEdit.Checked;
        }

        void idleTimeControlCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for the idle check, which governs one label and one spin edit.
            labelControl4.Enabled = maxIdleTimeSpinEdit.Enabled = idleTimeControlCheckEdit.Checked;
        }

        /// <summary>
        /// Disposes the components container only when called from Dispose, then lets the base
        /// class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.engineCheckSettinsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.idleTimeControlCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.maxIdleTimeSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.minEngineIdlingTimeSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.maxDrivingTimeOvertimeCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.maxDrivintTimeSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.engineCheckSettinsGroupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.spCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.engineCheckSettinsGroupControl)).BeginInit();
            this.engineCheckSettinsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.idleTimeControlCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxIdleTimeSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minEngineIdlingTimeSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxDrivingTimeOvertimeCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDrivintTimeSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.engineCheckSettinsGroupControl1)).BeginInit();
            this.engineCheckSettinsGroupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // engineCheckSettinsGroupControl
            // 
            this.engineCheckSettinsGroupControl.Controls.Add(this.idleTimeControlCheckEdit);
            this.engineCheckSettinsGroupControl.Controls.Add(this.maxIdleTimeSpinEdit);
            this.engineCheckSettinsGroupControl.Controls.Add(this.labelControl4);
            this.engineCheckSettinsGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.engineCheckSettinsGroupControl.Location = new System.Drawing.Point(0, 154);
            this.engineCheckSettinsGroupControl.Name = "engineCheckSettinsGroupControl";
            this.engineCheckSettinsGroupControl.Size = new System.Drawing.Size(327, 75);
            this.engineCheckSettinsGroupControl.TabIndex = 9;
            this.engineCheckSettinsGroupControl.Text = "Простои";
            // 
            // idleTimeControlCheckEdit
            // 
            this.idleTimeControlCheckEdit.Location = new System.Drawing.Point(14, 24);
            this.idleTimeControlCheckEdit.Name = "idleTimeControlCheckEdit";
            this.idleTimeControlCheckEdit.Properties.Caption = "Контроль";
            this.idleTimeControlCheckEdit.Size = new System.Drawing.Size(75, 19);
            this.idleTimeControlCheckEdit.TabIndex = 0;
            this.idleTimeControlCheckEdit.CheckedChanged += new System.EventHandler(this.idleTimeControlCheckEdit_CheckedChanged);
            // 
            // maxIdleTimeSpinEdit
            // 
            this.maxIdleTimeSpinEdit.EditValue = new decimal(new int[] {
                                                                           15,
                                                                           0,
                                                                           0,
                                                                           0});
            this.maxIdleTimeSpinEdit.Enabled = false;
            this.maxIdleTimeSpinEdit.Location = new System.Drawing.Point(174, 46);
            this.maxIdleTimeSpinEdit.Name = "spinEdit4";
            this.maxIdleTimeSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                                         new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.maxIdleTimeSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.maxIdleTimeSpinEdit.Properties.MaxValue = new decimal(new int[] {
                                                                                     99999999,
                                                                                     0,
                                                                                     0,
                                                                                     0});
            this.maxIdleTimeSpinEdit.Properties.MinValue = new decimal(new int[] {
                                                                                     1,
                                                                                     0,
                                                                                     0,
                                                                                     0});
            this.maxIdleTimeSpinEdit.Size = new System.Drawing.Size(65, 20);
            this.maxIdleTimeSpinEdit.TabIndex = 2;
            // 
            // minEngineIdlingTimeSpinEdit
            // 
            this.minEngineIdlingTimeSpinEdit.EditValue = new decimal(new int[] {
                                                                                   15,
                                                                                   0,
                                                                                   0,
                                                                                   0});
            this.minEngineIdlingTimeSpinEdit.Enabled = false;
            this.minEngineIdlingTimeSpinEdit.Location = new System.Drawing.Point(174, 72);
            this.minEngineIdlingTimeSpinEdit.Name = "minEngineIdlingTimeSpinEdit";
            this.minEngineIdlingTimeSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                                               new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.minEngineIdlingTimeSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.minEngineIdlingTimeSpinEdit.Properties.MaxValue = new decimal(new int[] {
                                                                                             99999999,
                                                                                             0,
                                                                                             0,
                                                                                             0});
            this.minEngineIdlingTimeSpinEdit.Properties.MinValue = new decimal(new int[] {
                                                                                             1,
                                                                                             0,
                                                                                             0,
                                                                                             0});
            this.minEngineIdlingTimeSpinEdit.Size = new System.Drawing.Size(65, 20);
            this.minEngineIdlingTimeSpinEdit.TabIndex = 4;
            // 
            // labelControl2
            // 
            this.labelControl2.Enabled = false;
            this.labelControl2.Location = new System.Drawing.Point(28, 75);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(104, 13);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "Мин. время стоянки:";
            // 
            // labelControl4
            // 
            this.labelControl4.Enabled = false;
            this.labelControl4.Location = new System.Drawing.Point(28, 49);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(108, 13);
            this.labelControl4.TabIndex = 1;
            this.labelControl4.Text = "Макс. время отдыха:";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.maxDrivingTimeOvertimeCheckEdit);
            this.groupControl1.Controls.Add(this.minEngineIdlingTimeSpinEdit);
            this.groupControl1.Controls.Add(this.maxDrivintTimeSpinEdit);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(0, 52);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(327, 102);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Контроль превышения времени работы (КПВР)";
            // 
            // maxDrivingTimeOvertimeCheckEdit
            // 
            this.maxDrivingTimeOvertimeCheckEdit.Location = new System.Drawing.Point(14, 24);
            this.maxDrivingTimeOvertimeCheckEdit.Name = "maxDrivingTimeOvertimeCheckEdit";
            this.maxDrivingTimeOvertimeCheckEdit.Properties.Caption = "Контроль";
            this.maxDrivingTimeOvertimeCheckEdit.Size = new System.Drawing.Size(75, 19);
            this.maxDrivingTimeOvertimeCheckEdit.TabIndex = 0;
            this.maxDrivingTimeOvertimeCheckEdit.CheckedChanged += new System.EventHandler(this.maxDrivingTimeOvertimeCheckEdit_CheckedChanged);
            // 
            // maxDrivintTimeSpinEdit
            // 
            this.maxDrivintTimeSpinEdit.EditValue = new decimal(new int[] {
                                                                              270,
                                                                              0,
                                                                              0,
                                                                              0});
            this.maxDrivintTimeSpinEdit.Enabled = false;
            this.maxDrivintTimeSpinEdit.Location = new System.Drawing.Point(174, 46);
            this.maxDrivintTimeSpinEdit.Name = "spinEdit5";
            this.maxDrivintTimeSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                                           new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.maxDrivintTimeSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.maxDrivintTimeSpinEdit.Properties.MaxValue = new decimal(new int[] {
                                                                                        99999999,
                                                                                        0,
                                                                                        0,
                                                                                        0});
            this.maxDrivintTimeSpinEdit.Properties.MinValue = new decimal(new int[] {
                                                                                        1,
                                                                                        0,
                                                                                        0,
                                                                                        0});
            this.maxDrivintTimeSpinEdit.Size = new System.Drawing.Size(65, 20);
            this.maxDrivintTimeSpinEdit.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Enabled = false;
            this.labelControl1.Location = new System.Drawing.Point(28, 49);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(121, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Макс. время экипажа:";
            // 
            // engineCheckSettinsGroupControl1
            // 
            this.engineCheckSettinsGroupControl1.Controls.Add(this.spCheckEdit);
            this.engineCheckSettinsGroupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.engineCheckSettinsGroupControl1.Location = new System.Drawing.Point(0, 0);
            this.engineCheckSettinsGroupControl1.Name = "engineCheckSettinsGroupControl1";
            this.engineCheckSettinsGroupControl1.Size = new System.Drawing.Size(327, 52);
            this.engineCheckSettinsGroupControl1.TabIndex = 10;
            this.engineCheckSettinsGroupControl1.Text = "Проверки исполнения заданий";
            // 
            // spCheckEdit
            // 
            this.spCheckEdit.Location = new System.Drawing.Point(14, 24);
            this.spCheckEdit.Name = "spCheckEdit";
            this.spCheckEdit.Properties.Caption = "Контроль";
            this.spCheckEdit.Size = new System.Drawing.Size(75, 19);
            this.spCheckEdit.TabIndex = 0;
            // 
            // WorkingTimeControlUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.engineCheckSettinsGroupControl);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.engineCheckSettinsGroupControl1);
            this.Name = "WorkingTimeControlUC";
            this.Size = new System.Drawing.Size(381, 279);
            this.Load += new System.EventHandler(this.ConsumptionControlForm_Load);
            this.Controls.SetChildIndex(this.engineCheckSettinsGroupControl1, 0);
            this.Controls.SetChildIndex(this.groupControl1, 0);
            this.Controls.SetChildIndex(this.engineCheckSettinsGroupControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.engineCheckSettinsGroupControl)).EndInit();
            this.engineCheckSettinsGroupControl.ResumeLayout(false);
            this.engineCheckSettinsGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.idleTimeControlCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxIdleTimeSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minEngineIdlingTimeSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxDrivingTimeOvertimeCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDrivintTimeSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.engineCheckSettinsGroupControl1)).EndInit();
            this.engineCheckSettinsGroupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);
		}
		
		#endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl engineCheckSettinsGroupControl;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SpinEdit maxIdleTimeSpinEdit;
        private DevExpress.XtraEditors.SpinEdit minEngineIdlingTimeSpinEdit;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit maxDrivintTimeSpinEdit;
        private DevExpress.XtraEditors.GroupControl engineCheckSettinsGroupControl1;
        private DevExpress.XtraEditors.CheckEdit idleTimeControlCheckEdit;
        private DevExpress.XtraEditors.CheckEdit maxDrivingTimeOvertimeCheckEdit;
        private DevExpress.XtraEditors.CheckEdit spCheckEdit;
    }
}
