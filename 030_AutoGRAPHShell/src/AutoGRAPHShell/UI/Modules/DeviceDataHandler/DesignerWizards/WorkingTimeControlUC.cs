/*
 * A wizard panel for the working-time checks. GetSettings reads three check boxes and three spin
 * editors into a WorkingTimeControlSettings object, turning an empty spin value into 0.
 * RestoreSettings writes such an object back into the editors. Two CheckedChanged handlers make
 * each group's labels and spin editors enabled only while that group's check box is ticked.
 */
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary> 
    /// Расширенная логика контроля рабочего времени
    /// </summary>
    public partial class WorkingTimeControlUC : BasicUC
    {
        /// <summary> 
        /// Конструктор класса
        /// </summary/> 
        public WorkingTimeControlUC()
        {
            InitializeComponent();

        }

        /// <summary> 
        /// Конструктор класса
        /// </summary/>  
        public WorkingTimeControlUC(IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid,
             List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on the Load event, wired in InitializeComponent. It passes false to both base-class
        /// panel setters for this wizard step.
        /// </summary>
        private void WorkingTimeControlUC_Load(object sender, EventArgs e)
        {
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
        }
        /// <summary> 
        /// Возвращает настройки данного параметра
        /// </summary>
        public override BasicSettings GetSettings()
        {
            //создаём класс настроек параметра
            return new WorkingTimeControlSettings()
                       {
                           TaskControlEnabled = ceTaskControlEnabled.Checked,
                           OvertimeControlEnabled = ceOvertimeControlEnabled.Checked,
                           MaximumDrivingTime = (decimal)(SEMaximumDrivingTime.EditValue ?? 0m),
                           MinimumParkTime = (decimal)(SEMinimumParkTime.EditValue ?? 0m),
                           IdletimeControlEnabled = ceIdletimeControlEnabled.Checked,
                           MaximumRestTime = (decimal)(SEMaximumRestTime.EditValue ?? 0m)
                       };
        }

        /// <summary> 
        /// Восстанавливает ранее сохранённые настройки
        /// </summary> 
        public override void RestoreSettings(BasicSettings settings)
        {
            // Any other settings type, including null, is ignored. The editors then keep their
            // current values, which on a fresh control are the designer defaults of 270, 15 and
            // 15.
            if (settings is WorkingTimeControlSettings working)
            {
                ceTaskControlEnabled.Checked = working.TaskControlEnabled;
                ceOvertimeControlEnabled.Checked = working.OvertimeControlEnabled;
                SEMaximumDrivingTime.EditValue = working.MaximumDrivingTime;
                SEMinimumParkTime.EditValue = working.MinimumParkTime;
                // Called directly because assigning Checked its current value raises no
                // CheckedChanged. This way the enabled state follows the restored flag in every
                // case.
                ceOvertimeControlEnabled_CheckedChanged(ceOvertimeControlEnabled, EventArgs.Empty);

                ceIdletimeControlEnabled.Checked = working.IdletimeControlEnabled;
                SEMaximumRestTime.EditValue = working.MaximumRestTime;
                ceIdletimeControlEnabled_CheckedChanged(ceIdletimeControlEnabled, EventArgs.Empty);
            }
        } 

        private void ceOvertimeControlEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // The designer creates these labels and spin editors disabled. Ticking the box is the
            // only way to make them editable.
            lblMaximumDrivingTime.Enabled = lblMinimumParkTime.Enabled = 
            SEMaximumDrivingTime.Enabled = SEMinimumParkTime.Enabled = ceOvertimeControlEnabled.Checked;
        }

        private void ceIdletimeControlEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule for the rest-time editor, driven by its own check box.
            lblMaximumRestTime.Enabled = 
            SEMaximumRestTime.Enabled = ceIdletimeControlEnabled.Checked;
        }
    }
}
