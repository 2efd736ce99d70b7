/*
 * Edits group-level time zone settings through a time zone lookup, a daylight saving check box and
 * a "use computer settings" check box. GetControlSettings copies an incoming GrpDevComSettings
 * into a local copy and sets the computer-settings box. Opening the drop-down fills the list and
 * shows the values from that local copy. ApplyControlSettings writes the current control values
 * back into the settings object. Toggling the computer-settings box clears the TimeZoneInfo cache
 * and recomputes the daylight saving check box for the selected zone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.TimeZoneSelector;

namespace AutoGRAPHShell.UI.Modules.TimeZoneSelector
{
    /// <summary>Group Device Communication Options Sheet</summary>
    public partial class TimeZoneSelectorGrpComOptSheet : ModuleControl
    {
        private IContainer components;
        private LabelControl timeZoneLabel;
        private LookUpEdit timeZoneSelectorDropDown;
        private CheckEdit daylightSavingTimeCheckBox;
        private CheckEdit useComputerSettingsCheckBox;
        private TableLayoutPanel tableLayoutPanel;

        /// <summary>
        /// Starts with default values and is updated only by GetControlSettings when the incoming
        /// settings do not use the system time zone.
        /// </summary>
        private GrpDevComSettings grpDevComSettingsObject = new GrpDevComSettings();

        public TimeZoneSelectorGrpComOptSheet()
        {
            InitializeComponent();
        }

        /// <summary>Handles Event: Fills the time zone list and shows the stored settings</summary>
        private void Tool_Editor_DropDown(object sender, EventArgs e)
        {
            List<LookUpEditItem> configs = new List<LookUpEditItem>(GrpDevComSettings.timeZones.Count);
            foreach (TimeZoneInfo config in GrpDevComSettings.timeZones)
            {
                configs.Add(new LookUpEditItem(config.Id, config.DisplayName));
            }

            this.timeZoneSelectorDropDown.Properties.DataSource = configs;
            // Caps the visible rows at 20: a list of 140 zones shows 20 rows, while a list of 7
            // shows 7.
            this.timeZoneSelectorDropDown.Properties.DropDownRows = configs.Count <= 20 ? configs.Count : 20;

            // EditValue holds a zone Id, matching the key given to each LookUpEditItem above.
            this.timeZoneSelectorDropDown.EditValue = grpDevComSettingsObject.timeZoneId;

            this.daylightSavingTimeCheckBox.Checked = grpDevComSettingsObject.daylightSavingTime;
        }

        private void moduleControl_ApplyControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // A settings object of any other type is left untouched.
            if (!(e.SettingsObject is GrpDevComSettings settings)) { return; }

            // A null EditValue stores a null id; the cast expects the string Id set as the lookup
            // key.
            settings.timeZoneId = (string)this.timeZoneSelectorDropDown.EditValue;

            settings.daylightSavingTime = this.daylightSavingTimeCheckBox.Checked;

            settings.useSystemTimeZone = this.useComputerSettingsCheckBox.Checked;
        }

        private void moduleControl_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is GrpDevComSettings grpComSettingsValue)) { return; }

            // When the incoming settings use the system time zone, the local copy keeps its
            // earlier id and daylight flag, so the drop-down still shows the last explicit choice.
            if (!grpComSettingsValue.useSystemTimeZone)
            {
                grpDevComSettingsObject.useSystemTimeZone = grpComSettingsValue.useSystemTimeZone;

                grpDevComSettingsObject.timeZoneId = grpComSettingsValue.timeZoneId;

                grpDevComSettingsObject.daylightSavingTime = grpComSettingsValue.daylightSavingTime;
            }

            this.useComputerSettingsCheckBox.Checked = grpComSettingsValue.useSystemTimeZone;
        }

        /// <summary>Handles Event: Refreshes the time zone data and the related controls</summary>
        private void useComputerSettingsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Clear Cache
            TimeZoneInfo.ClearCachedData();

            // The cache is cleared first, so the rules read below reflect the current system time
            // zone data.
            SetTimeZoneRelatedUIComponents();
        }

        /// <summary>Updates the daylight saving time check box for the selected time zone</summary>
        private void SetTimeZoneRelatedUIComponents()
        {
            // Select Time Zone from Time Zone Selector

            string selected_zone_id = (string)this.timeZoneSelectorDropDown.EditValue;
            // Returns early when nothing is selected or the Id is not in the list, leaving the
            // check box unchanged.
            TimeZoneInfo timeZone = GrpDevComSettings.timeZones.FirstOrDefault(tz => tz.Id == selected_zone_id);
            if (timeZone is null) { return; }

            // nextYearDateTime is January 1 of the following year; any day in year Y gives January
            // 1 of Y+1.
            DateTime dateTime = DateTime.Now, nextYearDateTime = new DateTime(dateTime.Year + 1, 1, 1);
            TimeZoneInfo.AdjustmentRule[] adjustmentRules = timeZone.GetAdjustmentRules();
            // Visibility below depends on the selected zone's rules. The checked state depends
            // only on the local computer zone having a rule whose range contains the current
            // moment, whichever zone is selected.
            TimeZoneInfo.AdjustmentRule[] localAdjustmentRules = TimeZoneInfo.Local.GetAdjustmentRules();

            // Show the Checkbox if the selected timezone has a Daylight Saving rule for the start of next year
            this.daylightSavingTimeCheckBox.Visible = adjustmentRules?.Any(rule => (rule.DateStart <= nextYearDateTime) && (nextYearDateTime < rule.DateEnd)) ?? false;

            // Check the Daylight Saving Time Check Box if the Computer's timezone has a rule covering now
            this.daylightSavingTimeCheckBox.Checked = localAdjustmentRules?.Any(rule => (rule.DateStart <= dateTime) && (dateTime < rule.DateEnd)) ?? false;
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, and only if it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
