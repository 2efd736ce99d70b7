/*
 * Edits one task violation: a caption, a message, a break-on-violation flag and a nested condition
 * editor. The second constructor builds a BasicTaskContainer hosting TaskConditionsUC, passes it
 * to the shell's TranslateForm and docks it in the scrollable area, while the parameterless
 * constructor leaves it null. GetSettings and RestoreSettings copy values between these controls
 * and a TaskViolationSettings object. Caption edits are pushed to OnChangeTaskViolationText.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice
{
    public partial class TaskViolationUC : UserControl
    {
        #region private members

        internal AGInterfaces.IAutoGRAPHShell ShellProvider;
        /// <summary>
        /// Null when the parameterless constructor is used, which is why GetSettings and
        /// RestoreSettings check it before use.
        /// </summary>
        BasicTaskContainer _conditionContainer;

        #endregion

        #region constructors

        
        /// <summary>
        /// Constructor.
        /// </summary>
        public TaskViolationUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="baseShellProvider"></param>
        /// <param name="parametersList"></param>
        public TaskViolationUC(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, List<TaskParameterItem> parametersList)
        {
            InitializeComponent();
            _conditionContainer = new BasicTaskContainer(typeof(TaskConditionsUC), OperatorType.Undetermined, baseShellProvider, Guid.Empty, parametersList);
            baseShellProvider.TranslateForm(_conditionContainer);
            ShellProvider = baseShellProvider;
            xscContainer.Controls.Add(_conditionContainer);
            // Top docking keeps the container's own height and spans the width of the scrollable
            // area.
            _conditionContainer.Dock = DockStyle.Top;
        }

        #endregion

        #region public functions

        /// <summary>
        /// Get the Violation settings
        /// </summary>
        /// <returns></returns>
        public TaskViolationSettings GetSettings()
        {
            TaskViolationSettings violation = new TaskViolationSettings();
            // Without a container, ConditionsList keeps whatever value a new TaskViolationSettings
            // starts with.
            if (_conditionContainer != null)
                violation.ConditionsList = _conditionContainer.GetSettings();
            violation.BreakTaskOnViolation = cbBreakOnViolation.Checked;
            violation.ViolationCaption = tbName.Text;
            violation.ViolationMessage = ViolationMessage.Text;
            return violation;
        }

        /// <summary>
        /// Restore the violation settings
        /// </summary>
        /// <param name="settings"></param>
        public void RestoreSettings(TaskViolationSettings settings)
        {
            // A null settings object leaves every control unchanged.
            if (settings == null)
                return;
            if (_conditionContainer != null)
                _conditionContainer.RestoreSettings(settings.ConditionsList);
            cbBreakOnViolation.Checked = settings.BreakTaskOnViolation;
            tbName.Text = settings.ViolationCaption;
            ViolationMessage.Text = settings.ViolationMessage;
        }

        /// <summary>
        /// Called with this control and the current caption; when null, no one is notified.
        /// </summary>
        public ChangeTaskViolationTextDelegate OnChangeTaskViolationText;
        #endregion


        #region event handler

        /// <summary>
        /// Raised on every caption change, including the assignment made in RestoreSettings.
        /// </summary>
        private void tbName_EditValueChanged(object sender, EventArgs e)
        {
            if (OnChangeTaskViolationText != null)
                OnChangeTaskViolationText.Invoke(this, tbName.Text); 
        }

        #endregion
    }
}
