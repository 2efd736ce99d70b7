/*
 * Edits driving-quality settings in a tabbed DevExpress control: a master switch with scoring
 * thresholds and averaging mode, speed limits, four aggressive-driving channels, and user-picked
 * numeric and boolean device parameters. The constructor fills two parameter pick lists from the
 * synchronizer. RestoreSettings pushes a DrivingQualitySettings object, or built-in defaults, into
 * the controls, and GetSettings reads every control back into a new settings object. Each added
 * parameter becomes a row control in a scrollable container, and the row's Tag holds the parameter
 * Name. That Tag is the key for removal, for the duplicate checks that disable the Add buttons,
 * and for the dictionaries GetSettings builds. Enable states follow the check boxes through
 * CheckedChanged handlers, which RestoreSettings also calls directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class DrivingQualityUC : BasicUC
    {
        /// <summary>
        /// Source of device groups and parameters. It stays null when the parameterless constructor
        /// is used, and then both pick lists below stay null too.
        /// </summary>
        DeviceDataHandlerSynchronizer synchronizer;
        /// <summary>
        /// Pick list for the custom-parameters tab, built in the constructor. RestoreSettings only
        /// re-adds saved entries whose key matches an item Name here.
        /// </summary>
        List<DeviceParameterItem> numericParameters;
        /// <summary>
        /// Pick list for the boolean tab: device parameters with a Bool return type on a query
        /// list. Saved boolean entries with no matching Name are dropped on restore.
        /// </summary>
        List<DeviceParameterItem> booleanParameters;
        /// <summary>
        /// Public translatable caption strings. UpdateCaptions passes them to the five fixed
        /// sub-controls.
        /// </summary>
        [Translatable]
        public string str_SpeedCaption = "Speed";
        [Translatable]
        public string str_SpeedMin = "Less than:";
        [Translatable]
        public string str_SpeedMax = "More than:";

        [Translatable]
        public string str_AccelerationCaption = "Acceleration";

        [Translatable]
        public string str_DecelerationCaption = "Deceleration";

        [Translatable]
        public string str_LateralCaption = "Lateral";

        [Translatable]
        public string str_VerticalCaption = "Vertical";

        /// <summary>
        /// Shared by the acceleration, lateral, deceleration and vertical sub-controls as their
        /// lower and upper bound labels.
        /// </summary>
        [Translatable]
        public string str_AccelerationMin = "Less than:";
        [Translatable]
        public string str_AccelerationMax = "More than:";
        /// <summary>
        /// Prefixes for the bound labels of each added numeric parameter row, followed by the unit
        /// when the parameter has one.
        /// </summary>
        [Translatable]
        public string str_From = "From:";
        [Translatable]
        public string str_To = "To:";

        /// <summary>
        /// Builds the controls only. The synchronizer and both pick lists stay null, so the restore
        /// loops skip parameter rows.
        /// </summary>
        public DrivingQualityUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the controls, fills the two look-up edits from the synchronizer when one is
        /// given, and records the tab index the caller passes in.
        /// </summary>
        public DrivingQualityUC(IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam,
                               DeviceDataHandlerSynchronizer _synchronizer, int _lastTabIndexOfDQ) : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();

            synchronizer = _synchronizer;
            if (synchronizer != null)
            {
                // Everything in grpsAndPrms that is not a DeviceParameter is treated as a group.
                // Each parameter below is paired with the group whose name equals its groupName,
                // and FirstOrDefault yields null when no group matches.
                List<DeviceParametersGroup> groups = synchronizer.grpsAndPrms.Where(e => !(e is DeviceParameter)).ToList();
                // Every parameter whose name does not start with the DevicePropNames.Driver prefix
                // is offered here, whatever its return type.
                numericParameters = synchronizer.grpsAndPrms.OfType<DeviceParameter>().Where(e => !e.name.StartsWith(DevicePropNames.Driver)).Select(e => new DeviceParameterItem(
                                                        groups.FirstOrDefault(g => g.name == e.groupName), e.caption, e.name, e._unit)).ToList();
                // With ValueMember set to Name, EditValue is the parameter's Name string, which is
                // what row Tags and the duplicate check compare against. Caption is the text the
                // user sees.
                numericParameterLookUpEdit.Properties.ValueMember = "Name";
                numericParameterLookUpEdit.Properties.DisplayMember = "Caption";
                numericParameterLookUpEdit.Properties.DataSource = numericParameters;
                // Preselect the first entry so Add has a target. An empty list leaves EditValue
                // unset.
                if (numericParameters.Count > 0)
                {
                    numericParameterLookUpEdit.EditValue = numericParameters[0].Name;
                }

                // Same prefix exclusion, plus return type Bool and membership in QueryList or
                // QueryAndRespondList.
                booleanParameters = synchronizer.grpsAndPrms.OfType<DeviceParameter>().Where(e => e.returnType == ReturnType.Bool &&
                                                                            (e.list == DevPrmsType.QueryList || e.list == DevPrmsType.QueryAndRespondList) &&
                                                                            !e.name.StartsWith(DevicePropNames.Driver)).Select(e => new DeviceParameterItem(
                                                        groups.FirstOrDefault(g => g.name == e.groupName), e.caption, e.name, e._unit)).ToList();
                booleanParameterLookUpEdit.Properties.ValueMember = "Name";
                booleanParameterLookUpEdit.Properties.DisplayMember = "Caption";
                booleanParameterLookUpEdit.Properties.DataSource = booleanParameters;
                if (booleanParameters.Count > 0)
                {
                    booleanParameterLookUpEdit.EditValue = booleanParameters[0].Name;
                }
            }

            // Remembered so the caller can read back which tab was last open.
            // TabControlSelectedPageChanged keeps it current.
            lastTabIndex = _lastTabIndexOfDQ;
        }

        /// <summary>
        /// Builds a fresh DrivingQualitySettings from the controls on each call. Spin edit values
        /// are unboxed as decimal and then cast to int. The averaging mode is stored only as
        /// AveragingByTime, taken from the time radio button.
        /// </summary>
        public override BasicSettings GetSettings()
        {
            DrivingQualitySettings settings = new DrivingQualitySettings();
            settings.GoodPointsLimit = (int) (decimal) goodPointsSpinEdit.EditValue;
            settings.SpeedDrivingQualitySettings = speedSettingsUC.GetSettings();
            settings.LateralDrivingQualitySettings = lateralSettingsUC.GetSettings();
            settings.DecelerationDrivingQualitySettings = decelerationSettingsUC.GetSettings();
            settings.IdealPointsLimit = (int)(decimal)idealPointsSpinEdit.EditValue;
            settings.SpeedControlEnabled = speedControlCheckEdit.Checked;
            settings.NumericParametersSettings = new Dictionary<string, DrivingQualityNumericSettings>();
            settings.VerticalDrivingQualitySettings = verticalSettingsUC.GetSettings();
            settings.AveragingInHours = (int) (decimal) averagingHoursSpinEdit.EditValue;
            settings.BadPointsLimit = (int) (decimal) badPointsSpinEdit.EditValue;
            settings.AveragingInKM = (int) (decimal) averagingKmSpinEdit.EditValue;
            settings.DrivingQualityEnabled = drivingQualityCheckEdit.Checked;
            settings.AggressiveDrivingControlEnabled = aggressiveDrivingCheckEdit.Checked;
            settings.AccelerationDrivingQualitySettings = accelerationSettingsUC.GetSettings();
            settings.AveragingByTime = averagingByTimeCheckEdit.Checked;
            settings.NormalPointsLimit = (int) (decimal) normalPointsSpinEdit.EditValue;

            // Adds one entry per row control, keyed by its Tag (the parameter Name). If two rows
            // share a Tag, the first in Controls order wins and later ones are skipped instead of
            // throwing on Add.
            foreach (var ctrl in numericParametersScrollableControl.Controls.OfType<DrivingQualityNumericUC>())
                if (!settings.NumericParametersSettings.ContainsKey((string)ctrl.Tag))
                    settings.NumericParametersSettings.Add((string)ctrl.Tag, ctrl.GetSettings());
            
            // Boolean rows follow the same keying and duplicate rule.
            settings.BooleanParametersSettings = new Dictionary<string, DrivingQualityBooleanSettings>();
            foreach (var ctrl in booleanParametersScrollableControl.Controls.OfType<DrivingQualityBooleanUC>())
                if (!settings.BooleanParametersSettings.ContainsKey((string)ctrl.Tag))
                    settings.BooleanParametersSettings.Add((string)ctrl.Tag, ctrl.GetSettings());
            
            return settings;
        }

        /// <summary>
        /// Loads saved settings into every control, or loads defaults into the five fixed
        /// sub-controls when no usable settings are given.
        /// </summary>
        public override void RestoreSettings(BasicSettings settings)
        {
            // A null argument and a settings object of another type both become null here and take
            // the defaults branch.
            DrivingQualitySettings drivingQualitySettings = settings as DrivingQualitySettings;

            // The five fixed sub-controls are translated before either branch fills them.
            baseShellProvider.TranslateForm(speedSettingsUC);
            baseShellProvider.TranslateForm(lateralSettingsUC);
            baseShellProvider.TranslateForm(verticalSettingsUC);
            baseShellProvider.TranslateForm(decelerationSettingsUC);
            baseShellProvider.TranslateForm(accelerationSettingsUC);

            // Defaults branch: it fills only the five fixed sub-controls and returns. The check
            // boxes, spin edits and parameter rows keep their designer values, for example
            // averaging by time over 24 hours.
            if (drivingQualitySettings == null)
            {
                DrivingQualityNumericSettings defaultSettings;
                //VERTICAL
                defaultSettings = new DrivingQualityNumericSettings();
                // Vertical default: period 1, a single ViolationLimit(0, null, 1) and minimum
                // speed 10. Lateral uses the same values, while deceleration and acceleration use
                // them with minimum speed 0.
                defaultSettings.PeriodOfTime = 1;
                defaultSettings.ViolationLimits.Add(new ViolationLimit(0, null, 1));
                defaultSettings.MinSpeedLimit = 10;
                verticalSettingsUC.SetSettings(defaultSettings);

                //LATERAL
                defaultSettings = new DrivingQualityNumericSettings();
                defaultSettings.PeriodOfTime = 1;
                defaultSettings.ViolationLimits.Add(new ViolationLimit(0, null, 1));
                defaultSettings.MinSpeedLimit = 10;
                lateralSettingsUC.SetSettings(defaultSettings);

                //DECELERATION
                defaultSettings = new DrivingQualityNumericSettings();
                defaultSettings.PeriodOfTime = 1;
                defaultSettings.ViolationLimits.Add(new ViolationLimit(0, null, 1));
                defaultSettings.MinSpeedLimit = 0;
                decelerationSettingsUC.SetSettings(defaultSettings);

                //ACCELERATION
                defaultSettings = new DrivingQualityNumericSettings();
                defaultSettings.PeriodOfTime = 1;
                defaultSettings.ViolationLimits.Add(new ViolationLimit(0, null, 1));
                defaultSettings.MinSpeedLimit = 0;
                accelerationSettingsUC.SetSettings(defaultSettings);

                //SPEED
                defaultSettings = new DrivingQualityNumericSettings();
                // Speed default: period 60 and five adjoining bands split at 0, 20 40 and 60, open
                // at both ends, with third arguments rising from 1 to 4 band by band.
                defaultSettings.PeriodOfTime = 60;
                defaultSettings.ViolationLimits.Add(new ViolationLimit(null, 0, 1));
                defaultSettings.ViolationLimits.Add(new ViolationLimit(0, 20, 1));
                defaultSettings.ViolationLimits.Add(new ViolationLimit(20, 40, 2));
                defaultSettings.ViolationLimits.Add(new ViolationLimit(40, 60, 3));
                defaultSettings.ViolationLimits.Add(new ViolationLimit(60, null, 4));
                speedSettingsUC.SetSettings(defaultSettings);

                return;
            }

            drivingQualityCheckEdit.Checked = drivingQualitySettings.DrivingQualityEnabled;

            averagingHoursSpinEdit.EditValue = drivingQualitySettings.AveragingInHours;
            verticalSettingsUC.SetSettings(drivingQualitySettings.VerticalDrivingQualitySettings);
            goodPointsSpinEdit.EditValue = drivingQualitySettings.GoodPointsLimit;
            // Called directly because assigning Checked need not raise CheckedChanged when the
            // value is unchanged. It enables or disables the assessment group and the four
            // dependent tabs to match the restored flag.
            DrivingQualityCheckedChanged(drivingQualityCheckEdit, EventArgs.Empty);
            normalPointsSpinEdit.EditValue = drivingQualitySettings.NormalPointsLimit;
            speedSettingsUC.SetSettings(drivingQualitySettings.SpeedDrivingQualitySettings);
            lateralSettingsUC.SetSettings(drivingQualitySettings.LateralDrivingQualitySettings);
            aggressiveDrivingCheckEdit.Checked = drivingQualitySettings.AggressiveDrivingControlEnabled;

            // Skipped when no synchronizer was given. Saved keys not found among the offered
            // parameters are dropped silently, and passing false keeps the rows in the order they
            // were appended.
            if (numericParameters != null)
                foreach (var pair in drivingQualitySettings.NumericParametersSettings)
                    if (numericParameters.FirstOrDefault(e => e.Name == pair.Key) is DeviceParameterItem item)
                        AddNumericParameter(item, pair.Value, false);

            badPointsSpinEdit.EditValue = drivingQualitySettings.BadPointsLimit;
            accelerationSettingsUC.SetSettings(drivingQualitySettings.AccelerationDrivingQualitySettings);
            decelerationSettingsUC.SetSettings(drivingQualitySettings.DecelerationDrivingQualitySettings);
            // The two radio buttons share RadioGroupIndex 0, so checking one clears the other. The
            // handler is then run directly to set which spin edit is enabled.
            averagingByDistanceCheckEdit.Checked = !drivingQualitySettings.AveragingByTime;
            AveragingModeCheckedChanged(null, EventArgs.Empty);
            speedControlCheckEdit.Checked = drivingQualitySettings.SpeedControlEnabled;
            // These handlers are run directly for the same reason as the master switch, so the
            // sub-control enable states match the restored flags.
            SpeedControlCheckedChanged(speedControlCheckEdit, EventArgs.Empty);
            AggressiveDrivingCheckedChanged(aggressiveDrivingCheckEdit, EventArgs.Empty);
            idealPointsSpinEdit.EditValue = drivingQualitySettings.IdealPointsLimit;
            averagingKmSpinEdit.EditValue = drivingQualitySettings.AveragingInKM;
            // Sets the time radio to the state already implied by the distance radio above,
            // keeping the pair consistent.
            averagingByTimeCheckEdit.Checked = drivingQualitySettings.AveragingByTime;

            if (booleanParameters != null)
                foreach (var pair in drivingQualitySettings.BooleanParametersSettings)
                    if (booleanParameters.FirstOrDefault(e => e.Name == pair.Key) is DeviceParameterItem item)
                        AddBooleanParameter(item, pair.Value, false);

            // Captions are applied only on this path, because the defaults branch returned
            // earlier.
            UpdateCaptions();
        }

        /// <summary>
        /// Pushes the translatable caption strings to the five fixed sub-controls. It also runs
        /// whenever the master switch changes.
        /// </summary>
        void UpdateCaptions()
        {
            speedSettingsUC.SetCaptionAndStrings(str_SpeedCaption, str_SpeedMin, str_SpeedMax);
            accelerationSettingsUC.SetCaptionAndStrings(str_AccelerationCaption, str_AccelerationMin, str_AccelerationMax);
            lateralSettingsUC.SetCaptionAndStrings(str_LateralCaption, str_AccelerationMin, str_AccelerationMax);
            decelerationSettingsUC.SetCaptionAndStrings(str_DecelerationCaption, str_AccelerationMin, str_AccelerationMax);
            verticalSettingsUC.SetCaptionAndStrings(str_VerticalCaption, str_AccelerationMin, str_AccelerationMax);
        }

        /// <summary>
        /// Speed limits can be edited only while speed control is checked.
        /// </summary>
        void SpeedControlCheckedChanged(object _sender, EventArgs _e)
        {
            speedSettingsUC.Enabled = speedControlCheckEdit.Checked;
        }

        /// <summary>
        /// The four aggressive-driving sub-controls can be edited only while detection is checked.
        /// </summary>
        void AggressiveDrivingCheckedChanged(object _sender, EventArgs _e)
        {
            aggressiveScrollableControl.Enabled = aggressiveDrivingCheckEdit.Checked;
        }

        /// <summary>
        /// Master switch: one chained assignment sets the assessment group's Enabled and the
        /// PageEnabled of the speed, aggressive, custom and boolean tabs to the check state. The
        /// common tab itself stays enabled, so the switch can be turned back on.
        /// </summary>
        void DrivingQualityCheckedChanged(object _sender, EventArgs _e)
        {
            assessmentGroupControl.Enabled = speedTabPage.PageEnabled = aggressiveDrivingTabPage.PageEnabled = customParametersTabPage.PageEnabled = booleanParametersTabPage.PageEnabled = drivingQualityCheckEdit.Checked;
            UpdateCaptions();
        }

        /// <summary>
        /// Enables the hours or the kilometre spin edit to follow whichever averaging radio is
        /// checked. The sender is ignored, so RestoreSettings can pass null.
        /// </summary>
        void AveragingModeCheckedChanged(object _sender, EventArgs _e)
        {
            averagingHoursSpinEdit.Enabled = averagingByTimeCheckEdit.Checked;
            averagingKmSpinEdit.Enabled = averagingByDistanceCheckEdit.Checked;
        }

        /// <summary>
        /// Adds a row with empty settings for the entry picked in the look-up edit. Nothing happens
        /// when the selected row is not a DeviceParameterItem, as with no selection.
        /// </summary>
        void AddNumericParameterClick(object _sender, EventArgs _e)
        {
            if (numericParameterLookUpEdit.GetSelectedDataRow() is DeviceParameterItem item)
                AddNumericParameter(item, new DrivingQualityNumericSettings(), true);
        }

        /// <summary>
        /// Creates one row control for a parameter and docks it into the numeric scrollable
        /// container, with layout suspended while the row and its remove button are built. _newGUI
        /// is true for user clicks and false for restore.
        /// </summary>
        void AddNumericParameter(DeviceParameterItem _item, DrivingQualityNumericSettings _settings, bool _newGUI)
        {
            SuspendLayout();

            DrivingQualityNumericUC control = new DrivingQualityNumericUC();
            baseShellProvider.TranslateForm(control);

            control.SetSettings(_settings);
            // The caption is the item description after a dash. The bound labels get the unit
            // appended only when it is not empty.
            control.SetCaptionAndStrings("- " + _item.Description, str_From + (string.IsNullOrEmpty(_item.Unit) ? "" : " (" + _item.Unit), str_To + (string.IsNullOrEmpty(_item.Unit) ? "" : " (" + _item.Unit));
            control.Width = numericParametersScrollableControl.Width - 15;
            control.Dock = DockStyle.Top;
            numericParametersScrollableControl.Controls.Add(control);

            // Small X button placed in the row's top-left corner.
            SimpleButton removeButton = new SimpleButton() { Top = 0, Left = 0, Text = "X", Width = 18, Height = 20 };
            // Both Tags receive the same string reference. The remove handler compares Tags as
            // objects, which is reference equality, so this sharing is what lets it find the row.
            removeButton.Tag = control.Tag = _item.Name;
            removeButton.Click += RemoveNumericParameterClick;
            control.Controls.Add(removeButton);
            // Keeps the button above the row's own child controls at that corner.
            removeButton.BringToFront();

            // A top-docked row's z-order decides its place among the other rows. Only user-added
            // rows are moved, and restored rows stay in append order.
            if (_newGUI)
                control.BringToFront();
            control.Focus();

            numericParametersScrollableControl.ScrollControlIntoView(control);

            ResumeLayout();
            // Refreshes the Add button, so the parameter that was just added and is still selected
            // cannot be added twice.
            UpdateAddNumericParameterButton(null, null);
        }

        /// <summary>
        /// Finds the row whose Tag is the same object as the clicked button's Tag. The loop breaks
        /// right after Remove, so it never continues over the changed collection. The buttons sit
        /// inside rows, not directly in the container, so only rows are matched.
        /// </summary>
        void RemoveNumericParameterClick(object _sender, EventArgs _e)
        {
            foreach (Control control in numericParametersScrollableControl.Controls)
                if ((_sender as SimpleButton).Tag == control.Tag)
                {
                    numericParametersScrollableControl.Controls.Remove(control);
                    UpdateAddNumericParameterButton(null, null);
                    break;
                }
        }

        /// <summary>
        /// Disables Add when the selected Name already has a row, comparing the values as strings.
        /// A non-string EditValue, such as null, leaves Add enabled. The method is also wired to
        /// the look-up edit's EditValueChanged.
        /// </summary>
        void UpdateAddNumericParameterButton(object _sender, EventArgs _e)
        {
            bool alreadyAdded = false;

            if (numericParameterLookUpEdit.EditValue is string)
                foreach (Control control in numericParametersScrollableControl.Controls)
                    if ((string)numericParameterLookUpEdit.EditValue == (string)control.Tag)
                    {
                        alreadyAdded = true;
                        break;
                    }

            addNumericParameterButton.Enabled = !alreadyAdded;
        }

        /// <summary>
        /// Boolean counterpart of AddNumericParameterClick.
        /// </summary>
        void AddBooleanParameterClick(object _sender, EventArgs _e)
        {
            if (booleanParameterLookUpEdit.GetSelectedDataRow() is DeviceParameterItem item)
                AddBooleanParameter(item, new DrivingQualityBooleanSettings(), true);
        }

        /// <summary>
        /// Boolean counterpart of AddNumericParameter, with the same Tag sharing, z-order and
        /// button refresh rules.
        /// </summary>
        void AddBooleanParameter(DeviceParameterItem _item, DrivingQualityBooleanSettings _settings, bool _newGUI)
        {
            SuspendLayout();

            DrivingQualityBooleanUC control = new DrivingQualityBooleanUC();
            baseShellProvider.TranslateForm(control);

            control.SetSettings(_settings);
            // Boolean rows get only a caption and no bound labels.
            control.SetCaption("- " + _item.Description);
            control.Width = booleanParametersScrollableControl.Width - 15;
            control.Dock = DockStyle.Top;
            booleanParametersScrollableControl.Controls.Add(control);
            
            SimpleButton removeButton = new SimpleButton() { Top = 0, Left = 0, Text = "X", Width = 18, Height = 20 };
            removeButton.Tag = control.Tag = _item.Name;
            removeButton.Click += RemoveBooleanParameterClick;
            control.Controls.Add(removeButton);
            removeButton.BringToFront();

            if (_newGUI)
                control.BringToFront();
            control.Focus();

            booleanParametersScrollableControl.ScrollControlIntoView(control);

            ResumeLayout();
            UpdateAddBooleanParameterButton(null, null);
        }

        /// <summary>
        /// Boolean counterpart of RemoveNumericParameterClick, relying on the same shared Tag
        /// reference.
        /// </summary>
        void RemoveBooleanParameterClick(object _sender, EventArgs _e)
        {
            foreach (Control control in booleanParametersScrollableControl.Controls)
                if ((_sender as SimpleButton).Tag == control.Tag)
                {
                    booleanParametersScrollableControl.Controls.Remove(control);
                    UpdateAddBooleanParameterButton(null, null);
                    break;
                }
        }

        /// <summary>
        /// Boolean counterpart of UpdateAddNumericParameterButton, wired to the boolean look-up
        /// edit's EditValueChanged.
        /// </summary>
        void UpdateAddBooleanParameterButton(object _sender, EventArgs _e)
        {
            bool alreadyAdded = false;

            if (booleanParameterLookUpEdit.EditValue is string)
                foreach (Control control in booleanParametersScrollableControl.Controls)
                    if ((string)booleanParameterLookUpEdit.EditValue == (string)control.Tag)
                    {
                        alreadyAdded = true;
                        break;
                    }

            addBooleanParameterButton.Enabled = !alreadyAdded;
        }

        /// <summary>
        /// Index of the selected tab page, set by the constructor and updated on each page change.
        /// It is internal so other code in the assembly can read it.
        /// </summary>
        internal int lastTabIndex;
        void TabControlSelectedPageChanged(object _sender, DevExpress.XtraTab.TabPageChangedEventArgs _e)
        {
            lastTabIndex = tabControl.SelectedTabPageIndex;
        }

        #region Element creation (separated)
        private System.ComponentModel.IContainer components;
        private DrivingQualityNumericUC speedSettingsUC;
        private DevExpress.XtraEditors.PanelControl customParametersPanel;
        private DevExpress.XtraEditors.PanelControl customParametersHeaderPanel;
        private DevExpress.XtraEditors.LookUpEdit numericParameterLookUpEdit;
        private DevExpress.XtraEditors.SimpleButton addNumericParameterButton;
        private DevExpress.XtraEditors.XtraScrollableControl numericParametersScrollableControl;
        private DrivingQualityNumericUC lateralSettingsUC;
        private DrivingQualityNumericUC decelerationSettingsUC;
        private DrivingQualityNumericUC verticalSettingsUC;
        private DevExpress.XtraTab.XtraTabPage booleanParametersTabPage;
        private DevExpress.XtraEditors.PanelControl booleanParametersPanel;
        private DevExpress.XtraEditors.XtraScrollableControl booleanParametersScrollableControl;
        private DrivingQualityNumericUC accelerationSettingsUC;
        private DevExpress.XtraEditors.PanelControl booleanParametersHeaderPanel;
        private DevExpress.XtraEditors.LookUpEdit booleanParameterLookUpEdit;
        private DevExpress.XtraEditors.SimpleButton addBooleanParameterButton;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage speedTabPage;
        private DevExpress.XtraTab.XtraTabPage aggressiveDrivingTabPage;
        private DevExpress.XtraTab.XtraTabPage customParametersTabPage;
        private DevExpress.XtraEditors.PanelControl speedHeaderPanel;
        private DevExpress.XtraEditors.CheckEdit speedControlCheckEdit;
        private DevExpress.XtraEditors.PanelControl aggressiveHeaderPanel;
        private DevExpress.XtraEditors.CheckEdit aggressiveDrivingCheckEdit;
        private DevExpress.XtraEditors.XtraScrollableControl aggressiveScrollableControl;
        private DevExpress.XtraEditors.LabelControl badLabel;
        private DevExpress.XtraEditors.LabelControl normalLabel;
        private DevExpress.XtraEditors.LabelControl borderLabel;
        private DevExpress.XtraEditors.LabelControl goodLabel;
        private DevExpress.XtraEditors.SpinEdit idealPointsSpinEdit;
        private DevExpress.XtraEditors.LabelControl kilometersLabel;
        private DevExpress.XtraEditors.LabelControl orForEveryLabel;
        private DevExpress.XtraEditors.SpinEdit averagingKmSpinEdit;
        private DevExpress.XtraEditors.SpinEdit averagingHoursSpinEdit;
        private DevExpress.XtraEditors.CheckEdit averagingByDistanceCheckEdit;
        private DevExpress.XtraEditors.CheckEdit averagingByTimeCheckEdit;
        private DevExpress.XtraEditors.LabelControl forPeriodLabel;
        private DevExpress.XtraEditors.LabelControl badPercentLabel;
        private DevExpress.XtraEditors.LabelControl borderPercentLabel;
        private DevExpress.XtraEditors.LabelControl goodPercentLabel;
        private DevExpress.XtraEditors.LabelControl normalPercentLabel;
        private DevExpress.XtraEditors.LabelControl excellentPercentLabel;
        private DevExpress.XtraEditors.SpinEdit badPointsSpinEdit;
        private DevExpress.XtraEditors.SpinEdit normalPointsSpinEdit;
        private DevExpress.XtraEditors.SpinEdit goodPointsSpinEdit;
        private DevExpress.XtraTab.XtraTabPage commonTabPage;
        private DevExpress.XtraEditors.PanelControl commonPanel;
        private DevExpress.XtraEditors.PanelControl commonHeaderPanel;
        private DevExpress.XtraEditors.CheckEdit drivingQualityCheckEdit;
        private DevExpress.XtraEditors.GroupControl assessmentGroupControl;
        private DevExpress.XtraEditors.LabelControl excellentLabel;

        /// <summary>
        /// Builds the control tree: five tab pages (common, speed, aggressive driving, custom
        /// numeric, boolean) in a fill-docked tab control. It wires the check boxes, look-up edits,
        /// Add buttons and tab changes to the handlers above. In the starting state the dependent
        /// tabs, the assessment group, the speed sub-control and the aggressive container are
        /// disabled. Averaging by time is checked, with 24 hours (minimum 1) and 1000 km. The
        /// idealPoints, goodPoints, normalPoints and badPoints spin edits start at 1, 2, 3 and 4,
        /// and all take integers only, at most 7 digits.
        /// </summary>
        private void InitializeComponent()
        {
            tabControl = new DevExpress.XtraTab.XtraTabControl();
            commonTabPage = new DevExpress.XtraTab.XtraTabPage();
            commonPanel = new DevExpress.XtraEditors.PanelControl();
            assessmentGroupControl = new DevExpress.XtraEditors.GroupControl();
            badPointsSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            normalPointsSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            goodPointsSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            badPercentLabel = new DevExpress.XtraEditors.LabelControl();
            borderPercentLabel = new DevExpress.XtraEditors.LabelControl();
            goodPercentLabel = new DevExpress.XtraEditors.LabelControl();
            normalPercentLabel = new DevExpress.XtraEditors.LabelControl();
            excellentPercentLabel = new DevExpress.XtraEditors.LabelControl();
            averagingKmSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            averagingHoursSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            averagingByDistanceCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            averagingByTimeCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            forPeriodLabel = new DevExpress.XtraEditors.LabelControl();
            kilometersLabel = new DevExpress.XtraEditors.LabelControl();
            orForEveryLabel = new DevExpress.XtraEditors.LabelControl();
            idealPointsSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            excellentLabel = new DevExpress.XtraEditors.LabelControl();
            badLabel = new DevExpress.XtraEditors.LabelControl();
            normalLabel = new DevExpress.XtraEditors.LabelControl();
            borderLabel = new DevExpress.XtraEditors.LabelControl();
            goodLabel = new DevExpress.XtraEditors.LabelControl();
            commonHeaderPanel = new DevExpress.XtraEditors.PanelControl();
            drivingQualityCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            speedTabPage = new DevExpress.XtraTab.XtraTabPage();
            speedSettingsUC = new DrivingQualityNumericUC();
            speedHeaderPanel = new DevExpress.XtraEditors.PanelControl();
            speedControlCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            aggressiveDrivingTabPage = new DevExpress.XtraTab.XtraTabPage();
            aggressiveScrollableControl = new DevExpress.XtraEditors.XtraScrollableControl();
            verticalSettingsUC = new DrivingQualityNumericUC();
            lateralSettingsUC = new DrivingQualityNumericUC();
            decelerationSettingsUC = new DrivingQualityNumericUC();
            accelerationSettingsUC = new DrivingQualityNumericUC();
            aggressiveHeaderPanel = new DevExpress.XtraEditors.PanelControl();
            aggressiveDrivingCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            customParametersTabPage = new DevExpress.XtraTab.XtraTabPage();
            customParametersPanel = new DevExpress.XtraEditors.PanelControl();
            numericParametersScrollableControl = new DevExpress.XtraEditors.XtraScrollableControl();
            customParametersHeaderPanel = new DevExpress.XtraEditors.PanelControl();
            numericParameterLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            addNumericParameterButton = new DevExpress.XtraEditors.SimpleButton();
            booleanParametersTabPage = new DevExpress.XtraTab.XtraTabPage();
            booleanParametersPanel = new DevExpress.XtraEditors.PanelControl();
            booleanParametersScrollableControl = new DevExpress.XtraEditors.XtraScrollableControl();
            booleanParametersHeaderPanel = new DevExpress.XtraEditors.PanelControl();
            booleanParameterLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            addBooleanParameterButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(tabControl)).BeginInit();
            tabControl.SuspendLayout();
            commonTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(commonPanel)).BeginInit();
            commonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(assessmentGroupControl)).BeginInit();
            assessmentGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(badPointsSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(normalPointsSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(goodPointsSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(averagingKmSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(averagingHoursSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(averagingByDistanceCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(averagingByTimeCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(idealPointsSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(commonHeaderPanel)).BeginInit();
            commonHeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(drivingQualityCheckEdit.Properties)).BeginInit();
            speedTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(speedHeaderPanel)).BeginInit();
            speedHeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(speedControlCheckEdit.Properties)).BeginInit();
            aggressiveDrivingTabPage.SuspendLayout();
            aggressiveScrollableControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(aggressiveHeaderPanel)).BeginInit();
            aggressiveHeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(aggressiveDrivingCheckEdit.Properties)).BeginInit();
            customParametersTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(customParametersPanel)).BeginInit();
            customParametersPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(customParametersHeaderPanel)).BeginInit();
            customParametersHeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numericParameterLookUpEdit.Properties)).BeginInit();
            booleanParametersTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(booleanParametersPanel)).BeginInit();
            booleanParametersPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(booleanParametersHeaderPanel)).BeginInit();
            booleanParametersHeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(booleanParameterLookUpEdit.Properties)).BeginInit();
            SuspendLayout();
            // 
            // tabControl
            // 
            tabControl.Dock = DockStyle.Fill;
            tabControl.Location = new Point(0, 0);
            tabControl.Name = "tabControl";
            tabControl.SelectedTabPage = commonTabPage;
            tabControl.Size = new Size(539, 399);
            tabControl.TabIndex = 0;
            tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { commonTabPage, speedTabPage, aggressiveDrivingTabPage, customParametersTabPage, booleanParametersTabPage });
            tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(TabControlSelectedPageChanged);
            // 
            // commonTabPage
            // 
            commonTabPage.Controls.Add(commonPanel);
            commonTabPage.Name = "commonTabPage";
            commonTabPage.Size = new Size(533, 371);
            commonTabPage.Text = "Common settings";
            // 
            // commonPanel
            // 
            commonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            commonPanel.Controls.Add(assessmentGroupControl);
            commonPanel.Controls.Add(commonHeaderPanel);
            commonPanel.Dock = DockStyle.Fill;
            commonPanel.Location = new Point(0, 0);
            commonPanel.Name = "commonPanel";
            commonPanel.Size = new Size(533, 371);
            commonPanel.TabIndex = 0;
            // 
            // assessmentGroupControl
            // 
            assessmentGroupControl.Controls.Add(badPointsSpinEdit);
            assessmentGroupControl.Controls.Add(normalPointsSpinEdit);
            assessmentGroupControl.Controls.Add(goodPointsSpinEdit);
            assessmentGroupControl.Controls.Add(badPercentLabel);
            assessmentGroupControl.Controls.Add(borderPercentLabel);
            assessmentGroupControl.Controls.Add(goodPercentLabel);
            assessmentGroupControl.Controls.Add(normalPercentLabel);
            assessmentGroupControl.Controls.Add(excellentPercentLabel);
            assessmentGroupControl.Controls.Add(averagingKmSpinEdit);
            assessmentGroupControl.Controls.Add(averagingHoursSpinEdit);
            assessmentGroupControl.Controls.Add(averagingByDistanceCheckEdit);
            assessmentGroupControl.Controls.Add(averagingByTimeCheckEdit);
            assessmentGroupControl.Controls.Add(forPeriodLabel);
            assessmentGroupControl.Controls.Add(kilometersLabel);
            assessmentGroupControl.Controls.Add(orForEveryLabel);
            assessmentGroupControl.Controls.Add(idealPointsSpinEdit);
            assessmentGroupControl.Controls.Add(excellentLabel);
            assessmentGroupControl.Controls.Add(badLabel);
            assessmentGroupControl.Controls.Add(normalLabel);
            assessmentGroupControl.Controls.Add(borderLabel);
            assessmentGroupControl.Controls.Add(goodLabel);
            assessmentGroupControl.Dock = DockStyle.Top;
            assessmentGroupControl.Enabled = false;
            assessmentGroupControl.Location = new Point(0, 28);
            assessmentGroupControl.Name = "assessmentGroupControl";
            assessmentGroupControl.Size = new Size(533, 263);
            assessmentGroupControl.TabIndex = 6;
            assessmentGroupControl.Text = "Assestment periods";
            // 
            // badPointsSpinEdit
            // 
            badPointsSpinEdit.EditValue = new decimal(new int[] { 4, 0, 0, 0 });
            badPointsSpinEdit.Location = new Point(152, 204);
            badPointsSpinEdit.Name = "badPointsSpinEdit";
            badPointsSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            badPointsSpinEdit.Properties.IsFloatValue = false;
            badPointsSpinEdit.Properties.Mask.EditMask = "#######";
            badPointsSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            badPointsSpinEdit.Properties.MaxLength = 7;
            badPointsSpinEdit.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
            badPointsSpinEdit.Size = new Size(101, 20);
            badPointsSpinEdit.TabIndex = 18;
            // 
            // normalPointsSpinEdit
            // 
            normalPointsSpinEdit.EditValue = new decimal(new int[] { 3, 0, 0, 0 });
            normalPointsSpinEdit.Location = new Point(152, 177);
            normalPointsSpinEdit.Name = "normalPointsSpinEdit";
            normalPointsSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            normalPointsSpinEdit.Properties.IsFloatValue = false;
            normalPointsSpinEdit.Properties.Mask.EditMask = "#######";
            normalPointsSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            normalPointsSpinEdit.Properties.MaxLength = 7;
            normalPointsSpinEdit.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
            normalPointsSpinEdit.Size = new Size(101, 20);
            normalPointsSpinEdit.TabIndex = 15;
            // 
            // goodPointsSpinEdit
            // 
            goodPointsSpinEdit.EditValue = new decimal(new int[] { 2, 0, 0, 0 });
            goodPointsSpinEdit.Location = new Point(152, 150);
            goodPointsSpinEdit.Name = "goodPointsSpinEdit";
            goodPointsSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            goodPointsSpinEdit.Properties.IsFloatValue = false;
            goodPointsSpinEdit.Properties.Mask.EditMask = "#######";
            goodPointsSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            goodPointsSpinEdit.Properties.MaxLength = 7;
            goodPointsSpinEdit.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
            goodPointsSpinEdit.Size = new Size(101, 20);
            goodPointsSpinEdit.TabIndex = 12;
            // 
            // badPercentLabel
            // 
            badPercentLabel.Appearance.Font = new Font("Tahoma", 11F);
            badPercentLabel.Location = new Point(137, 232);
            badPercentLabel.Name = "badPercentLabel";
            badPercentLabel.Size = new Size(11, 18);
            badPercentLabel.TabIndex = 20;
            badPercentLabel.Text = "%";
            // 
            // borderPercentLabel
            // 
            borderPercentLabel.Appearance.Font = new Font("Tahoma", 11F);
            borderPercentLabel.Location = new Point(137, 205);
            borderPercentLabel.Name = "borderPercentLabel";
            borderPercentLabel.Size = new Size(11, 18);
            borderPercentLabel.TabIndex = 17;
            borderPercentLabel.Text = "%";
            // 
            // goodPercentLabel
            // 
            goodPercentLabel.Appearance.Font = new Font("Tahoma", 11F);
            goodPercentLabel.Location = new Point(137, 177);
            goodPercentLabel.Name = "goodPercentLabel";
            goodPercentLabel.Size = new Size(11, 18);
            goodPercentLabel.TabIndex = 14;
            goodPercentLabel.Text = "%";
            // 
            // normalPercentLabel
            // 
            normalPercentLabel.Appearance.Font = new Font("Tahoma", 11F);
            normalPercentLabel.Location = new Point(136, 151);
            normalPercentLabel.Name = "normalPercentLabel";
            normalPercentLabel.Size = new Size(11, 18);
            normalPercentLabel.TabIndex = 11;
            normalPercentLabel.Text = "%";
            // 
            // excellentPercentLabel
            // 
            excellentPercentLabel.Appearance.Font = new Font("Tahoma", 11F);
            excellentPercentLabel.Location = new Point(136, 123);
            excellentPercentLabel.Name = "excellentPercentLabel";
            excellentPercentLabel.Size = new Size(11, 18);
            excellentPercentLabel.TabIndex = 8;
            excellentPercentLabel.Text = "%";
            // 
            // averagingKmSpinEdit
            // 
            averagingKmSpinEdit.EditValue = new decimal(new int[] { 1000, 0, 0, 0 });
            averagingKmSpinEdit.Enabled = false;
            averagingKmSpinEdit.Location = new Point(152, 68);
            averagingKmSpinEdit.Name = "averagingKmSpinEdit";
            averagingKmSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            averagingKmSpinEdit.Properties.IsFloatValue = false;
            averagingKmSpinEdit.Properties.Mask.EditMask = "#######";
            averagingKmSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            averagingKmSpinEdit.Properties.MaxLength = 7;
            averagingKmSpinEdit.Size = new Size(101, 20);
            averagingKmSpinEdit.TabIndex = 4;
            // 
            // averagingHoursSpinEdit
            // 
            averagingHoursSpinEdit.EditValue = new decimal(new int[] { 24, 0, 0, 0 });
            averagingHoursSpinEdit.Location = new Point(152, 42);
            averagingHoursSpinEdit.Name = "averagingHoursSpinEdit";
            averagingHoursSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            averagingHoursSpinEdit.Properties.IsFloatValue = false;
            averagingHoursSpinEdit.Properties.Mask.EditMask = "#######";
            averagingHoursSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            averagingHoursSpinEdit.Properties.MaxLength = 7;
            averagingHoursSpinEdit.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
            averagingHoursSpinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            averagingHoursSpinEdit.Size = new Size(101, 20);
            averagingHoursSpinEdit.TabIndex = 2;
            // 
            // averagingByDistanceCheckEdit
            // 
            averagingByDistanceCheckEdit.Location = new Point(16, 67);
            averagingByDistanceCheckEdit.Name = "averagingByDistanceCheckEdit";
            averagingByDistanceCheckEdit.Properties.Caption = "Average assestment for every";
            averagingByDistanceCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            averagingByDistanceCheckEdit.Properties.RadioGroupIndex = 0;
            averagingByDistanceCheckEdit.Size = new Size(116, 19);
            averagingByDistanceCheckEdit.TabIndex = 3;
            averagingByDistanceCheckEdit.TabStop = false;
            averagingByDistanceCheckEdit.CheckedChanged += new EventHandler(AveragingModeCheckedChanged);
            // 
            // averagingByTimeCheckEdit
            // 
            averagingByTimeCheckEdit.EditValue = true;
            averagingByTimeCheckEdit.Location = new Point(16, 42);
            averagingByTimeCheckEdit.Name = "averagingByTimeCheckEdit";
            averagingByTimeCheckEdit.Properties.Caption = "Average assestment for every";
            averagingByTimeCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            averagingByTimeCheckEdit.Properties.RadioGroupIndex = 0;
            averagingByTimeCheckEdit.Size = new Size(116, 19);
            averagingByTimeCheckEdit.TabIndex = 1;
            averagingByTimeCheckEdit.CheckedChanged += new EventHandler(AveragingModeCheckedChanged);
            // 
            // forPeriodLabel
            // 
            forPeriodLabel.Location = new Point(16, 23);
            forPeriodLabel.Name = "forPeriodLabel";
            forPeriodLabel.Size = new Size(53, 13);
            forPeriodLabel.TabIndex = 0;
            forPeriodLabel.Text = "For period";
            // 
            // kilometersLabel
            // 
            kilometersLabel.Location = new Point(127, 100);
            kilometersLabel.Name = "kilometersLabel";
            kilometersLabel.Size = new Size(148, 13);
            kilometersLabel.TabIndex = 6;
            kilometersLabel.Text = "driven kilometers or less";
            // 
            // orForEveryLabel
            // 
            orForEveryLabel.Location = new Point(16, 100);
            orForEveryLabel.Name = "orForEveryLabel";
            orForEveryLabel.Size = new Size(65, 13);
            orForEveryLabel.TabIndex = 5;
            orForEveryLabel.Text = "Or for every";
            // 
            // idealPointsSpinEdit
            // 
            idealPointsSpinEdit.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            idealPointsSpinEdit.Location = new Point(152, 123);
            idealPointsSpinEdit.Name = "idealPointsSpinEdit";
            idealPointsSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            idealPointsSpinEdit.Properties.IsFloatValue = false;
            idealPointsSpinEdit.Properties.Mask.EditMask = "#######";
            idealPointsSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            idealPointsSpinEdit.Properties.MaxLength = 7;
            idealPointsSpinEdit.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
            idealPointsSpinEdit.Size = new Size(101, 20);
            idealPointsSpinEdit.TabIndex = 9;
            // 
            // excellentLabel
            // 
            excellentLabel.Appearance.BackColor = Color.FromArgb(0, 192, 0);
            excellentLabel.Appearance.ForeColor = Color.Black;
            excellentLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            excellentLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            excellentLabel.Location = new Point(25, 122);
            excellentLabel.Name = "excellentLabel";
            excellentLabel.Padding = new Padding(3);
            excellentLabel.Size = new Size(85, 21);
            excellentLabel.TabIndex = 7;
            excellentLabel.Text = "EXCELLENT";
            // 
            // badLabel
            // 
            badLabel.Appearance.BackColor = Color.Red;
            badLabel.Appearance.ForeColor = Color.Black;
            badLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            badLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            badLabel.Location = new Point(25, 230);
            badLabel.Name = "badLabel";
            badLabel.Padding = new Padding(3);
            badLabel.Size = new Size(85, 21);
            badLabel.TabIndex = 19;
            badLabel.Text = "BAD";
            // 
            // normalLabel
            // 
            normalLabel.Appearance.BackColor = Color.FromArgb(128, 255, 128);
            normalLabel.Appearance.ForeColor = Color.Black;
            normalLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            normalLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            normalLabel.Location = new Point(25, 149);
            normalLabel.Name = "normalLabel";
            normalLabel.Padding = new Padding(3);
            normalLabel.Size = new Size(85, 21);
            normalLabel.TabIndex = 10;
            normalLabel.Text = "NORMAL";
            // 
            // borderLabel
            // 
            borderLabel.Appearance.BackColor = Color.FromArgb(255, 128, 0);
            borderLabel.Appearance.ForeColor = Color.Black;
            borderLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            borderLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            borderLabel.Location = new Point(25, 203);
            borderLabel.Name = "borderLabel";
            borderLabel.Padding = new Padding(3);
            borderLabel.Size = new Size(85, 21);
            borderLabel.TabIndex = 16;
            borderLabel.Text = "BORDER";
            // 
            // goodLabel
            // 
            goodLabel.Appearance.BackColor = Color.Yellow;
            goodLabel.Appearance.ForeColor = Color.Black;
            goodLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            goodLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            goodLabel.Location = new Point(25, 176);
            goodLabel.Name = "goodLabel";
            goodLabel.Padding = new Padding(3);
            goodLabel.Size = new Size(85, 21);
            goodLabel.TabIndex = 13;
            goodLabel.Text = "GOOD";
            // 
            // commonHeaderPanel
            // 
            commonHeaderPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            commonHeaderPanel.Controls.Add(drivingQualityCheckEdit);
            commonHeaderPanel.Dock = DockStyle.Top;
            commonHeaderPanel.Location = new Point(0, 0);
            commonHeaderPanel.Name = "commonHeaderPanel";
            commonHeaderPanel.Size = new Size(533, 28);
            commonHeaderPanel.TabIndex = 7;
            // 
            // drivingQualityCheckEdit
            // 
            drivingQualityCheckEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            drivingQualityCheckEdit.Location = new Point(5, 5);
            drivingQualityCheckEdit.Name = "drivingQualityCheckEdit";
            drivingQualityCheckEdit.Properties.Caption = "Enable driving assessment";
            drivingQualityCheckEdit.Size = new Size(525, 19);
            drivingQualityCheckEdit.TabIndex = 0;
            drivingQualityCheckEdit.CheckedChanged += new EventHandler(DrivingQualityCheckedChanged);
            // 
            // speedTabPage
            // 
            speedTabPage.Controls.Add(speedSettingsUC);
            speedTabPage.Controls.Add(speedHeaderPanel);
            speedTabPage.Name = "speedTabPage";
            speedTabPage.PageEnabled = false;
            speedTabPage.Size = new Size(533, 371);
            speedTabPage.Text = "Speed";
            // 
            // speedSettingsUC
            // 
            speedSettingsUC.Dock = DockStyle.Top;
            speedSettingsUC.Enabled = false;
            speedSettingsUC.Location = new Point(0, 28);
            speedSettingsUC.Name = "speedSettingsUC";
            speedSettingsUC.Size = new Size(533, 236);
            speedSettingsUC.TabIndex = 3;
            // 
            // speedHeaderPanel
            // 
            speedHeaderPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            speedHeaderPanel.Controls.Add(speedControlCheckEdit);
            speedHeaderPanel.Dock = DockStyle.Top;
            speedHeaderPanel.Location = new Point(0, 0);
            speedHeaderPanel.Name = "speedHeaderPanel";
            speedHeaderPanel.Size = new Size(533, 28);
            speedHeaderPanel.TabIndex = 2;
            // 
            // speedControlCheckEdit
            // 
            speedControlCheckEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            speedControlCheckEdit.Location = new Point(5, 5);
            speedControlCheckEdit.Name = "speedControlCheckEdit";
            speedControlCheckEdit.Properties.Caption = "Enable speed control";
            speedControlCheckEdit.Size = new Size(527, 19);
            speedControlCheckEdit.TabIndex = 1;
            speedControlCheckEdit.CheckedChanged += new EventHandler(SpeedControlCheckedChanged);
            // 
            // aggressiveDrivingTabPage
            // 
            aggressiveDrivingTabPage.Controls.Add(aggressiveScrollableControl);
            aggressiveDrivingTabPage.Controls.Add(aggressiveHeaderPanel);
            aggressiveDrivingTabPage.Name = "aggressiveDrivingTabPage";
            aggressiveDrivingTabPage.PageEnabled = false;
            aggressiveDrivingTabPage.Size = new Size(533, 371);
            aggressiveDrivingTabPage.Text = "Aggressive driving";
            // 
            // aggressiveScrollableControl
            // 
            aggressiveScrollableControl.Controls.Add(verticalSettingsUC);
            aggressiveScrollableControl.Controls.Add(lateralSettingsUC);
            aggressiveScrollableControl.Controls.Add(decelerationSettingsUC);
            aggressiveScrollableControl.Controls.Add(accelerationSettingsUC);
            aggressiveScrollableControl.Dock = DockStyle.Fill;
            aggressiveScrollableControl.Enabled = false;
            aggressiveScrollableControl.Location = new Point(0, 28);
            aggressiveScrollableControl.Name = "aggressiveScrollableControl";
            aggressiveScrollableControl.Size = new Size(533, 343);
            aggressiveScrollableControl.TabIndex = 0;
            // 
            // verticalSettingsUC
            // 
            verticalSettingsUC.Dock = DockStyle.Top;
            verticalSettingsUC.Location = new Point(0, 570);
            verticalSettingsUC.Name = "verticalSettingsUC";
            verticalSettingsUC.Size = new Size(533, 190);
            verticalSettingsUC.TabIndex = 3;
            // 
            // lateralSettingsUC
            // 
            lateralSettingsUC.Dock = DockStyle.Top;
            lateralSettingsUC.Location = new Point(0, 380);
            lateralSettingsUC.Name = "lateralSettingsUC";
            lateralSettingsUC.Size = new Size(533, 190);
            lateralSettingsUC.TabIndex = 2;
            // 
            // decelerationSettingsUC
            // 
            decelerationSettingsUC.Dock = DockStyle.Top;
            decelerationSettingsUC.Location = new Point(0, 190);
            decelerationSettingsUC.Name = "decelerationSettingsUC";
            decelerationSettingsUC.Size = new Size(533, 190);
            decelerationSettingsUC.TabIndex = 1;
            // 
            // accelerationSettingsUC
            // 
            accelerationSettingsUC.Dock = DockStyle.Top;
            accelerationSettingsUC.Location = new Point(0, 0);
            accelerationSettingsUC.Name = "accelerationSettingsUC";
            accelerationSettingsUC.Size = new Size(533, 190);
            accelerationSettingsUC.TabIndex = 0;
            // 
            // aggressiveHeaderPanel
            // 
            aggressiveHeaderPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            aggressiveHeaderPanel.Controls.Add(aggressiveDrivingCheckEdit);
            aggressiveHeaderPanel.Dock = DockStyle.Top;
            aggressiveHeaderPanel.Location = new Point(0, 0);
            aggressiveHeaderPanel.Name = "aggressiveHeaderPanel";
            aggressiveHeaderPanel.Size = new Size(533, 28);
            aggressiveHeaderPanel.TabIndex = 3;
            // 
            // aggressiveDrivingCheckEdit
            // 
            aggressiveDrivingCheckEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            aggressiveDrivingCheckEdit.Location = new Point(5, 5);
            aggressiveDrivingCheckEdit.Name = "aggressiveDrivingCheckEdit";
            aggressiveDrivingCheckEdit.Properties.Caption = "Enable aggressive driving detecting";
            aggressiveDrivingCheckEdit.Size = new Size(529, 19);
            aggressiveDrivingCheckEdit.TabIndex = 1;
            aggressiveDrivingCheckEdit.CheckedChanged += new EventHandler(AggressiveDrivingCheckedChanged);
            // 
            // customParametersTabPage
            // 
            customParametersTabPage.Controls.Add(customParametersPanel);
            customParametersTabPage.Name = "customParametersTabPage";
            customParametersTabPage.PageEnabled = false;
            customParametersTabPage.Size = new Size(533, 371);
            customParametersTabPage.Text = "Custom Parameters";
            // 
            // customParametersPanel
            // 
            customParametersPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            customParametersPanel.Controls.Add(numericParametersScrollableControl);
            customParametersPanel.Controls.Add(customParametersHeaderPanel);
            customParametersPanel.Dock = DockStyle.Fill;
            customParametersPanel.Location = new Point(0, 0);
            customParametersPanel.Name = "customParametersPanel";
            customParametersPanel.Size = new Size(533, 371);
            customParametersPanel.TabIndex = 0;
            // 
            // numericParametersScrollableControl
            // 
            numericParametersScrollableControl.Dock = DockStyle.Fill;
            numericParametersScrollableControl.Location = new Point(0, 33);
            numericParametersScrollableControl.Name = "numericParametersScrollableControl";
            numericParametersScrollableControl.Size = new Size(533, 338);
            numericParametersScrollableControl.TabIndex = 12;
            // 
            // customParametersHeaderPanel
            // 
            customParametersHeaderPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            customParametersHeaderPanel.Controls.Add(numericParameterLookUpEdit);
            customParametersHeaderPanel.Controls.Add(addNumericParameterButton);
            customParametersHeaderPanel.Dock = DockStyle.Top;
            customParametersHeaderPanel.Location = new Point(0, 0);
            customParametersHeaderPanel.Name = "customParametersHeaderPanel";
            customParametersHeaderPanel.Size = new Size(533, 33);
            customParametersHeaderPanel.TabIndex = 11;
            // 
            // numericParameterLookUpEdit
            // 
            numericParameterLookUpEdit.Location = new Point(15, 7);
            numericParameterLookUpEdit.Name = "numericParameterLookUpEdit";
            numericParameterLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            numericParameterLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Caption", "", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.False)});
            numericParameterLookUpEdit.Properties.ShowHeader = false;
            numericParameterLookUpEdit.Properties.ShowLines = false;
            numericParameterLookUpEdit.Size = new Size(296, 20);
            numericParameterLookUpEdit.TabIndex = 9;
            numericParameterLookUpEdit.EditValueChanged += new EventHandler(UpdateAddNumericParameterButton);
            // 
            // addNumericParameterButton
            // 
            addNumericParameterButton.Location = new Point(317, 7);
            addNumericParameterButton.Name = "addNumericParameterButton";
            addNumericParameterButton.Size = new Size(110, 20);
            addNumericParameterButton.TabIndex = 10;
            addNumericParameterButton.Text = "Add";
            addNumericParameterButton.Click += new EventHandler(AddNumericParameterClick);
            // 
            // booleanParametersTabPage
            // 
            booleanParametersTabPage.Controls.Add(booleanParametersPanel);
            booleanParametersTabPage.Name = "booleanParametersTabPage";
            booleanParametersTabPage.PageEnabled = false;
            booleanParametersTabPage.Size = new Size(533, 371);
            booleanParametersTabPage.Text = "Boolean Parameters";
            // 
            // booleanParametersPanel
            // 
            booleanParametersPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            booleanParametersPanel.Controls.Add(booleanParametersScrollableControl);
            booleanParametersPanel.Controls.Add(booleanParametersHeaderPanel);
            booleanParametersPanel.Dock = DockStyle.Fill;
            booleanParametersPanel.Location = new Point(0, 0);
            booleanParametersPanel.Name = "booleanParametersPanel";
            booleanParametersPanel.Size = new Size(533, 371);
            booleanParametersPanel.TabIndex = 1;
            // 
            // booleanParametersScrollableControl
            // 
            booleanParametersScrollableControl.Dock = DockStyle.Fill;
            booleanParametersScrollableControl.Location = new Point(0, 33);
            booleanParametersScrollableControl.Name = "booleanParametersScrollableControl";
            booleanParametersScrollableControl.Size = new Size(533, 338);
            booleanParametersScrollableControl.TabIndex = 12;
            // 
            // booleanParametersHeaderPanel
            // 
            booleanParametersHeaderPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            booleanParametersHeaderPanel.Controls.Add(booleanParameterLookUpEdit);
            booleanParametersHeaderPanel.Controls.Add(addBooleanParameterButton);
            booleanParametersHeaderPanel.Dock = DockStyle.Top;
            booleanParametersHeaderPanel.Location = new Point(0, 0);
            booleanParametersHeaderPanel.Name = "booleanParametersHeaderPanel";
            booleanParametersHeaderPanel.Size = new Size(533, 33);
            booleanParametersHeaderPanel.TabIndex = 11;
            // 
            // booleanParameterLookUpEdit
            // 
            booleanParameterLookUpEdit.Location = new Point(15, 7);
            booleanParameterLookUpEdit.Name = "booleanParameterLookUpEdit";
            booleanParameterLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            booleanParameterLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Caption", "", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.False)});
            booleanParameterLookUpEdit.Properties.ShowHeader = false;
            booleanParameterLookUpEdit.Properties.ShowLines = false;
            booleanParameterLookUpEdit.Size = new Size(296, 20);
            booleanParameterLookUpEdit.TabIndex = 9;
            booleanParameterLookUpEdit.EditValueChanged += new EventHandler(UpdateAddBooleanParameterButton);
            // 
            // addBooleanParameterButton
            // 
            addBooleanParameterButton.Location = new Point(317, 7);
            addBooleanParameterButton.Name = "addBooleanParameterButton";
            addBooleanParameterButton.Size = new Size(110, 20);
            addBooleanParameterButton.TabIndex = 10;
            addBooleanParameterButton.Text = "Add";
            addBooleanParameterButton.Click += new EventHandler(AddBooleanParameterClick);
            // 
            // DrivingQualityUC
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabControl);
            Name = "DrivingQualityUC";
            Size = new Size(593, 420);
            Load += new EventHandler(DrivingQualityUCLoad);
            Controls.SetChildIndex(tabControl, 0);
            ((System.ComponentModel.ISupportInitialize)(tabControl)).EndInit();
            tabControl.ResumeLayout(false);
            commonTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(commonPanel)).EndInit();
            commonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(assessmentGroupControl)).EndInit();
            assessmentGroupControl.ResumeLayout(false);
            assessmentGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(badPointsSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(normalPointsSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(goodPointsSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(averagingKmSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(averagingHoursSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(averagingByDistanceCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(averagingByTimeCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(idealPointsSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(commonHeaderPanel)).EndInit();
            commonHeaderPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(drivingQualityCheckEdit.Properties)).EndInit();
            speedTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(speedHeaderPanel)).EndInit();
            speedHeaderPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(speedControlCheckEdit.Properties)).EndInit();
            aggressiveDrivingTabPage.ResumeLayout(false);
            aggressiveScrollableControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(aggressiveHeaderPanel)).EndInit();
            aggressiveHeaderPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(aggressiveDrivingCheckEdit.Properties)).EndInit();
            customParametersTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(customParametersPanel)).EndInit();
            customParametersPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(customParametersHeaderPanel)).EndInit();
            customParametersHeaderPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(numericParameterLookUpEdit.Properties)).EndInit();
            booleanParametersTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(booleanParametersPanel)).EndInit();
            booleanParametersPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(booleanParametersHeaderPanel)).EndInit();
            booleanParametersHeaderPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(booleanParameterLookUpEdit.Properties)).EndInit();
            ResumeLayout(false);
        }



        /// <summary>
        /// Disposes the components container only on explicit disposal and only when it exists,
        /// then lets the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
