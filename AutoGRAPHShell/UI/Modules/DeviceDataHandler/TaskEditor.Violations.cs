using System;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice
{
    /// <summary>
    /// The members the task editor's designer part and code call and the tree does not hold: reading
    /// the device's tasks into the editor and adding a violation panel (as the group task violations sheet does).
    /// </summary>
    public partial class TaskEditor
    {
        private void TaskEditor_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as TasksSettings;
            if (settings == null)
                return;
            AutoGraphShell = e.ShellProvider;
            deviceObjectGuid = e.Guid;
            UiDataSource = GetParametersList();
            TasksList = settings.TasksList;
            mapModelBindingSource.DataSource = TasksList;
            if (gridView1.GetFocusedRow() is TaskItem task)
                TaskItem_Enter(task);
        }

        /// <summary>Adds a panel for one violation of the focused task (a new one when settings is null).</summary>
        private void AddNewViolation(TaskViolationSettings settings)
        {
            var group = new LayoutControlGroup
            {
                ExpandButtonVisible = true,
                HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText,
                ExpandOnDoubleClick = true
            };
            LayoutGroups.Add(group);
            layoutControlGroup1.AddGroup(group);
            OnViolationSettingsCollapsed(group);
            group.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            var removeButton = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonControl { UseCaption = false };
            group.CustomHeaderButtons.Add(removeButton);
            group.CustomButtonClick += (s, args) =>
            {
                if (XtraMessageBox.Show(str_AreYouSure, str_Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    RemoveViolation(group);
            };
            group.Text = settings != null ? settings.ViolationCaption : str_NewViolation;

            var panelControl = new PanelControl { BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder };
            LayoutControlItem item = group.AddItem();
            item.Control = panelControl;
            item.Text = string.Empty;
            item.TextVisible = false;
            item.Padding = new DevExpress.XtraLayout.Utils.Padding(0);

            var scrollableControl = new XtraScrollableControl { Dock = DockStyle.Fill };
            panelControl.Controls.Add(scrollableControl);
            var violationUC = new TaskViolationUC(AutoGraphShell, UiDataSource) { Tag = group, Dock = DockStyle.Fill };
            violationUC.RestoreSettings(settings ?? new TaskViolationSettings { ViolationCaption = str_NewViolation });
            violationUC.OnChangeTaskViolationText += (sender, text) =>
            {
                if (sender.Tag is LayoutControlGroup owner)
                    owner.Text = string.IsNullOrEmpty(text) ? str_NewViolation : text;
            };
            AutoGraphShell.TranslateForm(violationUC);
            scrollableControl.Controls.Add(violationUC);
        }
    }
}
