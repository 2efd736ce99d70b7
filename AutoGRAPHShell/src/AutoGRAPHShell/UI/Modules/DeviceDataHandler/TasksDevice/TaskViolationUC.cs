/*
 * A WinForms user control for editing one task violation rule: a caption, a message, a break-task
 * checkbox and a nested condition container inside a scrollable panel. GetSettings copies the
 * editors and the container's conditions into a TaskViolationSettings object, and RestoreSettings
 * writes such an object back into them. Each caption edit is passed to OnChangeTaskViolationText
 * so a parent can follow the name.
 */
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice
{
    public class TaskViolationUC : UserControl
    {
        internal AGInterfaces.IAutoGRAPHShell ShellProvider;
        private readonly BasicTaskContainer taskContainer;
        public ChangeTaskViolationTextDelegate OnChangeTaskViolationText;
        private IContainer components;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private XtraScrollableControl panelControl3;
        private LabelControl labelControl1;
        private TextEdit textEditCaption;
        private TextEdit textEditMessage;
        private LabelControl labelControl2;
        private CheckEdit checkEditBreakTask;
        /// <summary>
        /// Builds only the designer layout, so taskContainer stays null and GetSettings leaves
        /// ConditionsList unset.
        /// </summary>
        public TaskViolationUC()
        {
            InitializeComponent();
        }
        public TaskViolationUC(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, List<TaskParameterItem> parametersList)
        {
            InitializeComponent();
            ShellProvider = baseShellProvider;
            // The nested container hosts TaskConditionsUC rows combined with OperatorType.And;
            // docking it to the top lets it grow inside the scrollable panel.
            taskContainer = new BasicTaskContainer(typeof(TaskConditionsUC), OperatorType.And, baseShellProvider, Guid.Empty, parametersList);
            taskContainer.Dock = DockStyle.Top;
            // The container is translated before it is added to panelControl3.
            baseShellProvider.TranslateForm(taskContainer);
            panelControl3.Controls.Add(taskContainer);
        }
        public TaskViolationSettings GetSettings()
        {
            TaskViolationSettings taskViolationSettings = new TaskViolationSettings();
            taskViolationSettings.BreakTaskOnViolation = checkEditBreakTask.Checked;
            taskViolationSettings.ViolationCaption = textEditCaption.Text;
            taskViolationSettings.ViolationMessage = textEditMessage.Text;
            // This check covers controls made with the parameterless constructor, which have no
            // condition container.
            if (taskContainer != null)
            {
                taskViolationSettings.ConditionsList = taskContainer.GetSettings();
            }
            return taskViolationSettings;
        }
        public void RestoreSettings(TaskViolationSettings settings)
        {
            // A null settings object leaves the current editor values and conditions unchanged.
            if (settings == null)
            {
                return;
            }
            textEditCaption.Text = settings.ViolationCaption;
            textEditMessage.Text = settings.ViolationMessage;
            checkEditBreakTask.Checked = settings.BreakTaskOnViolation;
            taskContainer.RestoreSettings(settings.ConditionsList);
        }
        private void textEditCaption_EditValueChanged(object sender, EventArgs e)
        {
            // Runs on every change to the caption value and passes the current text, not the
            // previous one.
            if (OnChangeTaskViolationText != null)
            {
                OnChangeTaskViolationText(this, textEditCaption.Text);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            panelControl1 = new PanelControl();
            checkEditBreakTask = new CheckEdit();
            textEditMessage = new TextEdit();
            labelControl2 = new LabelControl();
            textEditCaption = new TextEdit();
            labelControl1 = new LabelControl();
            panelControl2 = new PanelControl();
            panelControl3 = new XtraScrollableControl();
            ((ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((ISupportInitialize)checkEditBreakTask.Properties).BeginInit();
            ((ISupportInitialize)textEditMessage.Properties).BeginInit();
            ((ISupportInitialize)textEditCaption.Properties).BeginInit();
            ((ISupportInitialize)panelControl2).BeginInit();
            panelControl2.SuspendLayout();
            SuspendLayout();
            panelControl1.Controls.Add(checkEditBreakTask);
            panelControl1.Controls.Add(textEditMessage);
            panelControl1.Controls.Add(labelControl2);
            panelControl1.Controls.Add(textEditCaption);
            panelControl1.Controls.Add(labelControl1);
            panelControl1.Dock = DockStyle.Top;
            panelControl1.Location = new Point(0, 0);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new Size(493, 78);
            panelControl1.TabIndex = 0;
            checkEditBreakTask.Location = new Point(5, 53);
            checkEditBreakTask.Name = "checkEditBreakTask";
            checkEditBreakTask.Properties.Caption = "Прекратить выполнение задания при совпадении любого из условий";
            checkEditBreakTask.Size = new Size(255, 19);
            checkEditBreakTask.TabIndex = 4;
            textEditMessage.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            textEditMessage.Location = new Point(127, 29);
            textEditMessage.Name = "textEditMessage";
            textEditMessage.Size = new Size(361, 20);
            textEditMessage.TabIndex = 3;
            labelControl2.Location = new Point(5, 32);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new Size(89, 13);
            labelControl2.TabIndex = 2;
            labelControl2.Text = "Сообщение:";
            textEditCaption.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            textEditCaption.Location = new Point(127, 5);
            textEditCaption.Name = "textEditCaption";
            textEditCaption.Size = new Size(361, 20);
            textEditCaption.TabIndex = 1;
            textEditCaption.EditValueChanged += new EventHandler(textEditCaption_EditValueChanged);
            labelControl1.Location = new Point(5, 8);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(82, 13);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "Наименование:";
            panelControl2.Controls.Add(panelControl3);
            panelControl2.Dock = DockStyle.Fill;
            panelControl2.Location = new Point(0, 78);
            panelControl2.Name = "panelControl2";
            panelControl2.Size = new Size(493, 226);
            panelControl2.TabIndex = 1;
            panelControl3.Dock = DockStyle.Fill;
            panelControl3.Location = new Point(2, 2);
            panelControl3.Name = "panelControl3";
            panelControl3.Size = new Size(489, 222);
            panelControl3.TabIndex = 0;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelControl2);
            Controls.Add(panelControl1);
            Name = "TaskViolationUC";
            Size = new Size(493, 304);
            ((ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            panelControl1.PerformLayout();
            ((ISupportInitialize)checkEditBreakTask.Properties).EndInit();
            ((ISupportInitialize)textEditMessage.Properties).EndInit();
            ((ISupportInitialize)textEditCaption.Properties).EndInit();
            ((ISupportInitialize)panelControl2).EndInit();
            panelControl2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
