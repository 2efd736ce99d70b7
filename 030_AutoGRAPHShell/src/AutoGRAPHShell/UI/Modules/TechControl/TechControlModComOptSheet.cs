/*
 * Shows and edits the options held in a ModComSettings object: whether the feature is enabled, and
 * whether updates are periodic or manual with an update period. OnLoadSettings copies the settings
 * into the controls and OnSaveSettings copies them back. The three CheckedChanged handlers keep
 * the periodic and manual boxes opposite each other, and enable the period editor only while both
 * the enabled box and the periodic box are checked.
 */
namespace AutoGRAPHShell.UI.Modules.TechControl
{

    using System;

    using System.Windows.Forms;


    using DevExpress.XtraEditors;

    using DevExpress.XtraGrid.Views.Grid;


    using AGInterfaces.UI;

    using AutoGRAPHShell.Modules.TechControl;


    public partial class TechControlModComOptSheet : ModuleControl
    {
        private System.ComponentModel.IContainer components;
        private GridView gridView;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private TimeSpanEdit updatePeriodEdit;
        private CheckEdit periodicUpdateCheck;
        private CheckEdit enabledCheck;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem updatePeriodItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;
        private DevExpress.XtraLayout.LayoutControlItem periodicUpdateItem;
        private DevExpress.XtraLayout.LayoutControlItem enabledItem;
        private CheckEdit manualUpdateCheck;
        private DevExpress.XtraLayout.LayoutControlItem manualUpdateItem;


        public TechControlModComOptSheet()
        {
            this.InitializeComponent();
        }


        private void OnLoadSettings(object sender, ControlSettingsEventArgs e)
        {
            // A settings object of any other type is ignored, so the controls keep their current
            // values.
            ModComSettings settings = e.SettingsObject as ModComSettings;
            if (settings == null) return;
            this.enabledCheck.Checked = settings.Enabled;
            this.periodicUpdateCheck.Checked = settings.PeriodicUpdate;
            // Manual update has no field of its own; it is shown as the inverse of PeriodicUpdate.
            this.manualUpdateCheck.Checked = !settings.PeriodicUpdate;
            this.updatePeriodEdit.TimeSpan = settings.UpdatePeriod;
        }


        private void OnSaveSettings(object sender, ControlSettingsEventArgs e)
        {
            ModComSettings settings = e.SettingsObject as ModComSettings;
            if (settings == null) return;
            settings.Enabled = this.enabledCheck.Checked;
            // Only the periodic box is saved, because the handlers keep the manual box as its
            // inverse.
            settings.PeriodicUpdate = this.periodicUpdateCheck.Checked;
            settings.UpdatePeriod = this.updatePeriodEdit.TimeSpan;
        }


        private void EnabledCheck_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit check = (CheckEdit)sender;
            // Unchecking the enabled box greys out both mode boxes but leaves their checked states
            // as they are.
            this.periodicUpdateCheck.Enabled = this.manualUpdateCheck.Enabled = check.Checked;
            // For example, with enabled checked and periodic unchecked, the period editor stays
            // disabled.
            this.updatePeriodEdit.Enabled = check.Checked && this.periodicUpdateCheck.Checked;
        }


        private void PeriodicUpdateCheck_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit check = (CheckEdit)sender;
            // Setting the manual box raises its own handler, which writes back the value this box
            // already has; the state does not change, so the chain of events stops there.
            this.manualUpdateCheck.CheckState = (check.Checked) ? (CheckState.Unchecked) : (CheckState.Checked);
            this.updatePeriodEdit.Enabled = this.enabledCheck.Checked && check.Checked;
        }


        private void ManualUpdateCheck_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit check = (CheckEdit)sender;
            this.periodicUpdateCheck.CheckState = (check.Checked) ? (CheckState.Unchecked) : (CheckState.Checked);
            this.updatePeriodEdit.Enabled = this.enabledCheck.Checked && this.periodicUpdateCheck.Checked;
        }


        /// <summary>
        /// The components container is created only when the designer needs it, so it may be null.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
