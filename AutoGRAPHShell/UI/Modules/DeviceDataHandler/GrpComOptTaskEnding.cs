using System;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.DeviceDataHandler.Tasks;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.Tasks
{
    /// <summary>
    /// Group common settings of a task switch: how a task ends (the ending time and the conditions
    /// that end it), the counterpart of GrpComOptTaskBeginning, which the tree lacks.
    /// </summary>
    public class GrpComOptTaskEnding : AGInterfaces.UI.ModuleControl
    {
        internal AGInterfaces.UI.IAutoGRAPHShell Shell;

        [Translatable]
        public string str_EndingTime = "Ending time:";

        private readonly DevExpress.XtraEditors.PanelControl _captionTimePanel;
        private readonly DevExpress.XtraEditors.LabelControl _captionEndingTime;
        private readonly DevExpress.XtraEditors.TimeSpanEdit _endingTime;
        private readonly DevExpress.XtraEditors.XtraScrollableControl _scPanel;

        public GrpComOptTaskEnding()
        {
            _captionTimePanel = new DevExpress.XtraEditors.PanelControl { Dock = DockStyle.Top, Height = 28, Name = "_captionTimePanel" };
            _captionEndingTime = new DevExpress.XtraEditors.LabelControl { Location = new System.Drawing.Point(5, 7), Name = "_captionEndingTime", Text = str_EndingTime };
            _endingTime = new DevExpress.XtraEditors.TimeSpanEdit { Location = new System.Drawing.Point(200, 4), Name = "_endingTime" };
            _scPanel = new DevExpress.XtraEditors.XtraScrollableControl { Dock = DockStyle.Fill, Name = "_scPanel" };
            _captionTimePanel.Controls.Add(_captionEndingTime);
            _captionTimePanel.Controls.Add(_endingTime);
            Controls.Add(_scPanel);
            Controls.Add(_captionTimePanel);
            Name = "GrpComOptTaskEnding";
            SetControlSettings += GrpComOptTaskEnding_SetControlSettings;
            GetControlSettings += GrpComOptTaskEnding_GetControlSettings;
        }

        private void GrpComOptTaskEnding_SetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as TasksEndingSettings;
            if (settings == null)
                return;
            settings.EndingTime = _endingTime.EditValue as TimeSpan?;
            foreach (BasicTaskUC basicTaskUC in _scPanel.Controls.OfType<BasicTaskUC>())
                settings.EndSettings = basicTaskUC.GetSettings();
        }

        private void GrpComOptTaskEnding_GetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as TasksEndingSettings;
            if (settings == null)
                return;
            _endingTime.EditValue = settings.EndingTime;
            var container = new BasicTaskContainer(typeof(TaskConditionsUC), OperatorType.And, Shell, Guid.Empty, TasksExtenders.GetParametersList(Shell));
            container.Dock = DockStyle.Top;
            container.RestoreSettings(settings.EndSettings);
            Shell.TranslateForm(container);
            _scPanel.Controls.Add(container);
        }
    }
}
