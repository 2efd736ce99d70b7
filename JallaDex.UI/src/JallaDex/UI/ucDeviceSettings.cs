/*
 * Provides a settings panel with one checkbox that shows and edits the IsTaskGroup flag of a
 * setModuleMapsDevice settings object. The host raises GetControlSettings to load the box and
 * SetControlSettings to write it back. Both handlers look up the device node by e.Guid through the
 * shell and act only when that node is a group. Both handlers are attached in InitializeComponent,
 * which the constructor runs.
 */
using AGInterfaces;
using AGInterfaces.UI;
using JallaDex;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JallaDex.UI
{
    public class ucDeviceSettings : ModuleControl
    {
        private IContainer components = null;
        private CheckEdit checkEdit1;

        public ucDeviceSettings()
        {
            this.InitializeComponent();
        }

        private void ucDeviceSettings_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // The cast throws InvalidCastException if the shell provider is not an
            // IAutoGRAPHShell.
            GroupOrElementInfo elementNodeInfo = ((IAutoGRAPHShell)e.ShellProvider).GetElementNodeInfo(ElementType.Device, e.Guid);
            setModuleMapsDevice settingsObject = e.SettingsObject as setModuleMapsDevice;
            setModuleMapsDevice device2 = settingsObject;
            // Editable only when the settings object is setModuleMapsDevice and the group node is
            // a group; otherwise the box is disabled and keeps its last checked state.
            if ((device2 != null) && (elementNodeInfo != null) && (elementNodeInfo.Type == GroupNodeType.Group))
            {
                this.checkEdit1.Enabled = true;
                this.checkEdit1.Checked = device2.IsTaskGroup;
            }
            else
            {
                this.checkEdit1.Enabled = false;
            }
        }

        private void ucDeviceSettings_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            GroupOrElementInfo elementNodeInfo = ((IAutoGRAPHShell)e.ShellProvider).GetElementNodeInfo(ElementType.Device, e.Guid);
            setModuleMapsDevice settingsObject = e.SettingsObject as setModuleMapsDevice;
            setModuleMapsDevice device2 = settingsObject;
            // This is the same test as in the Get handler; when it fails, IsTaskGroup is left
            // unchanged and only the box is disabled.
            if ((device2 != null) && (elementNodeInfo != null) && (elementNodeInfo.Type == GroupNodeType.Group))
            {
                this.checkEdit1.Enabled = true;
                device2.IsTaskGroup = this.checkEdit1.Checked;
            }
            else
            {
                this.checkEdit1.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The BeginInit and EndInit calls are paired so that property setup on the editor and on
        /// bs is applied as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkEdit1 = new CheckEdit();
            ((ISupportInitialize)this.bs).BeginInit();
            ((ISupportInitialize)this.checkEdit1.Properties).BeginInit();
            base.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ucDeviceSettings_SetControlSettings);
            base.SuspendLayout();
            this.checkEdit1.Location = new Point(3, 3);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "Make Track into Task Sequence Maps";
            this.checkEdit1.Size = new Size(0xb5, 0x13);
            this.checkEdit1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.checkEdit1);
            base.Name = "ucDeviceSettings";
            base.Size = new Size(0x222, 380);
            this.Text = " MAPS Device(s) Settings";
            base.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ucDeviceSettings_GetControlSettings);
            ((ISupportInitialize)this.bs).EndInit();
            ((ISupportInitialize)this.checkEdit1.Properties).EndInit();
            base.ResumeLayout(false);
        }

    }
}
