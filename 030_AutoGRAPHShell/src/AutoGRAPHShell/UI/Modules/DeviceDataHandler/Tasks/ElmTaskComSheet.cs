/*
 * A settings sheet that pairs a body-time editor with a task body editor, then copies values
 * between them and a TasksStepsSettings object. InitializeComponent wires OnGetControlSettings and
 * OnSetControlSettings to the base control's settings events. Loading fills the editors from the
 * settings; saving writes the editors' values back. Any other settings object is ignored both
 * ways.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice;
using System.Collections.Generic;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.Tasks
{
    public partial class ElmTaskComSheet : ModuleControl
    {
        /// <summary>
        /// Must be assigned before settings are loaded, because OnGetControlSettings passes it to
        /// taskBody.SetSettings.
        /// </summary>
        internal IAutoGRAPHShell ShellHost;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private LabelControl labelStrictOrder;
        private DevExpress.XtraEditors.TimeSpanEdit timeSpanEditBodyTime;
        private DevExpress.XtraEditors.PanelControl panelBody;
        private XtraScrollableControl scrollableBody;
        private TaskBodyUC taskBody;
        private LayoutControlGroup layoutRoot;
        private LayoutControlGroup layoutGroupTasks;

        private LayoutControlItem layoutItemBody;
        private LayoutControlItem layoutItemHeader;

        private BindingSource bindingSource;

        public ElmTaskComSheet()
        {
            InitializeComponent();
        }

        private void OnGetControlSettings(object sender, ControlSettingsEventArgs args)
        {
            TasksStepsSettings settings = args.SettingsObject as TasksStepsSettings;
            if (settings == null)
            {
                return;
            }

            timeSpanEditBodyTime.EditValue = settings.BodyTime;
            TranslateExtendersUi.TranslateForm(taskBody);
            taskBody.SetSettings(ShellHost, Guid.Empty);
            taskBody.IsStrictOrder = settings.StrictOrder;
            taskBody.SetGeoFencesList(settings.geoFencesList);
        }

        private void OnSetControlSettings(object sender, ControlSettingsEventArgs args)
        {
            TasksStepsSettings settings = args.SettingsObject as TasksStepsSettings;
            if (settings == null)
            {
                return;
            }

            // The as cast gives null when the editor holds no TimeSpan, so BodyTime is cleared
            // instead of throwing.
            settings.BodyTime = timeSpanEditBodyTime.EditValue as TimeSpan?;
            settings.StrictOrder = taskBody.IsStrictOrder;
            settings.geoFencesList = taskBody.GetGeoFencesList();
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal, while base.Dispose runs in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a header of fixed 33-pixel height, holding the strict-order label and an hh:mm:ss
        /// editor that starts at zero, above a scrollable, fill-docked task body.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            layoutControl = new DevExpress.XtraLayout.LayoutControl();
            panelHeader = new DevExpress.XtraEditors.PanelControl();
            labelStrictOrder = new DevExpress.XtraEditors.LabelControl();
            timeSpanEditBodyTime = new DevExpress.XtraEditors.TimeSpanEdit();
            panelBody = new DevExpress.XtraEditors.PanelControl();
            scrollableBody = new DevExpress.XtraEditors.XtraScrollableControl();
            taskBody = new TaskBodyUC();
            layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutGroupTasks = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutItemBody = new DevExpress.XtraLayout.LayoutControlItem();
            layoutItemHeader = new DevExpress.XtraLayout.LayoutControlItem();
            bindingSource = new BindingSource(components);
            ((System.ComponentModel.ISupportInitialize)(layoutControl)).BeginInit();
            layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelHeader)).BeginInit();
            panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(timeSpanEditBodyTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelBody)).BeginInit();
            panelBody.SuspendLayout();
            scrollableBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutGroupTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutItemBody)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutItemHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bindingSource)).BeginInit();
            SuspendLayout();
            // 
            // panelBody
            // 
            panelBody.Controls.Add(scrollableBody);
            panelBody.Location = new System.Drawing.Point(2, 35);
            panelBody.Name = "panelBody";
            panelBody.Size = new System.Drawing.Size(697, 472);
            panelBody.TabIndex = 5;
            // 
            // scrollableBody
            // 
            scrollableBody.Controls.Add(taskBody);
            scrollableBody.Dock = System.Windows.Forms.DockStyle.Fill;
            scrollableBody.Location = new System.Drawing.Point(2, 2);
            scrollableBody.Name = "scrollableBody";
            scrollableBody.Size = new System.Drawing.Size(693, 468);
            scrollableBody.TabIndex = 1;
            // 
            // taskBody
            // 
            taskBody.Dock = System.Windows.Forms.DockStyle.Fill;
            taskBody.Location = new System.Drawing.Point(0, 0);
            taskBody.Name = "taskBody";
            taskBody.Size = new System.Drawing.Size(693, 468);
            taskBody.TabIndex = 0;
            // 
            // layoutRoot
            // 
            layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutRoot.GroupBordersVisible = false;
            layoutRoot.Items.AddRange(new BaseLayoutItem[] {
            layoutGroupTasks});
            layoutRoot.Name = "Root";
            layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutRoot.Size = new System.Drawing.Size(701, 509);
            layoutRoot.TextVisible = false;
            // 
            // layoutGroupTasks
            // 
            layoutGroupTasks.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            layoutGroupTasks.AppearanceGroup.Options.UseFont = true;
            layoutGroupTasks.ExpandButtonVisible = true;
            layoutGroupTasks.ExpandOnDoubleClick = true;
            layoutGroupTasks.GroupBordersVisible = false;
            layoutGroupTasks.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            layoutGroupTasks.Items.AddRange(new BaseLayoutItem[] {
            layoutItemBody,
            layoutItemHeader});
            layoutGroupTasks.Location = new System.Drawing.Point(0, 0);
            layoutGroupTasks.Name = "layoutControlGroup1";
            layoutGroupTasks.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutGroupTasks.Size = new System.Drawing.Size(701, 509);
            layoutGroupTasks.Text = "Tasks On My Device";
            // 
            // layoutItemBody
            // 
            layoutItemBody.Control = panelBody;
            layoutItemBody.Location = new System.Drawing.Point(0, 33);
            layoutItemBody.Name = "layoutControlItem11";
            layoutItemBody.Size = new System.Drawing.Size(701, 476);
            layoutItemBody.TextSize = new System.Drawing.Size(0, 0);
            layoutItemBody.TextVisible = false;
            // 
            // layoutItemHeader
            // 
            layoutItemHeader.Control = panelHeader;
            layoutItemHeader.Location = new System.Drawing.Point(0, 0);
            layoutItemHeader.MaxSize = new System.Drawing.Size(0, 33);
            layoutItemHeader.MinSize = new System.Drawing.Size(5, 33);
            layoutItemHeader.Name = "layoutControlItem1";
            layoutItemHeader.Size = new System.Drawing.Size(701, 33);
            layoutItemHeader.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutItemHeader.TextSize = new System.Drawing.Size(0, 0);
            layoutItemHeader.TextVisible = false;
            // 
            // layoutControl
            // 
            layoutControl.Controls.Add(panelHeader);
            layoutControl.Controls.Add(panelBody);
            layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl.Location = new System.Drawing.Point(0, 0);
            layoutControl.Name = "layoutControl";
            layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(803, 267, 632, 532);
            layoutControl.Root = layoutRoot;
            layoutControl.Size = new System.Drawing.Size(701, 509);
            layoutControl.TabIndex = 1;
            // 
            // panelHeader
            // 
            panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelHeader.Controls.Add(labelStrictOrder);
            panelHeader.Controls.Add(timeSpanEditBodyTime);
            panelHeader.Location = new System.Drawing.Point(2, 2);
            panelHeader.Name = "panelHeader";
            panelHeader.Size = new System.Drawing.Size(697, 29);
            panelHeader.TabIndex = 3;
            // 
            // labelStrictOrder
            // 
            labelStrictOrder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            labelStrictOrder.Appearance.Options.UseTextOptions = true;
            labelStrictOrder.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelStrictOrder.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            labelStrictOrder.Location = new System.Drawing.Point(5, 8);
            labelStrictOrder.Name = "labelStrictOrder";
            labelStrictOrder.Size = new System.Drawing.Size(594, 13);
            labelStrictOrder.TabIndex = 1;
            labelStrictOrder.Text = "Visit each step in order:";
            // 
            // timeSpanEditBodyTime
            // 
            timeSpanEditBodyTime.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            timeSpanEditBodyTime.EditValue = System.TimeSpan.Parse("00:00:00");
            timeSpanEditBodyTime.Location = new System.Drawing.Point(605, 5);
            timeSpanEditBodyTime.Name = "timeSpanEditBodyTime";
            timeSpanEditBodyTime.Properties.Appearance.Options.UseTextOptions = true;
            timeSpanEditBodyTime.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            timeSpanEditBodyTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            timeSpanEditBodyTime.Properties.Mask.EditMask = "hh:mm\\:ss";
            timeSpanEditBodyTime.Size = new System.Drawing.Size(87, 20);
            timeSpanEditBodyTime.TabIndex = 0;
            // 
            // ElmTaskComSheet
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(layoutControl);
            Name = "ElmTaskComSheet";
            Size = new System.Drawing.Size(701, 509);
            this.Text = "Tasks On My Device";
            // 
            // ControlSettings
            //
            GetControlSettings += OnGetControlSettings;
            SetControlSettings += OnSetControlSettings;
            ((System.ComponentModel.ISupportInitialize)(layoutControl)).EndInit();
            layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelHeader)).EndInit();
            panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(timeSpanEditBodyTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelBody)).EndInit();
            panelBody.ResumeLayout(false);
            scrollableBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(layoutRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutGroupTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutItemBody)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutItemHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bindingSource)).EndInit();
            ResumeLayout(false);
        }
    }
}
