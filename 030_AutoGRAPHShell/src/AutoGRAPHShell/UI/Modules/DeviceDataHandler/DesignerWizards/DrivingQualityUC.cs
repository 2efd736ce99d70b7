/*
 * Builds the driving quality page of a designer wizard: a tab control whose main tab holds the
 * master checkbox, the averaging choice and the point limits, with further tabs for speed,
 * aggressive driving and per-parameter numeric and boolean thresholds. The constructor fills two
 * lookups from the synchronizer's parameter list. RestoreSettings pushes a DrivingQualitySettings
 * into the controls, or built-in defaults when it gets anything else, and GetSettings reads every
 * control back into a new DrivingQualitySettings. Panels the user adds are keyed by their Tag,
 * which holds the parameter name and is read both by GetSettings and by the duplicate check that
 * locks the Add buttons.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class DrivingQualityUC : BasicUC
    {
        /// <summary>
        /// Tab page index that is reapplied on Load and updated on every page change, so the caller
        /// can read it back and pass it into the next instance.
        /// </summary>
        internal int lastTabIndex;
        /// <summary>
        /// Source of the parameter and group list; when it is null the two lookup lists below stay
        /// null and no parameter panels can be restored.
        /// </summary>
        DeviceDataHandlerSynchronizer _synchronizer;

        /// <summary>
        /// Lookup data sources for the numeric and boolean parameter tabs, built once in the
        /// constructor. RestoreSettings also uses them to match saved keys back to parameter items.
        /// </summary>
        List<DeviceParameterItem> paramItemsForNumericInput,
                                  paramItemsForBooleanInput;



        //Переводимый текст
        [Translatable]
        public string str_SpeedCaption = "Скорость";

        /// <summary>
        /// The caption and range label strings below are handed to the fixed child panels by
        /// SetCaptions.
        /// </summary>
        [Translatable]
        public string str_SpeedMin = "Мин. скорость, км/ч";

        [Translatable]
        public string str_SpeedMax = "Макс. скорость, км/ч";

        [Translatable]
        public string str_AccelerationCaption = "Ускорение";

        [Translatable]
        public string str_DecelerationCaption = "Торможение";

        [Translatable]
        public string str_LateralCaption = "Боковое ускорение";

        [Translatable]
        public string str_VerticalCaption = "Вертикальное ускорение";

        /// <summary>
        /// The $Unit token is not replaced in this class; SetCaptions passes the string on to
        /// SetCaptionAndStrings as it is.
        /// </summary>
        [Translatable]
        public string str_AccelerationMin = "Мин. значение, мп $Unit";

        [Translatable]
        public string str_AccelerationMax = "Макс. значение, мп $Unit";

        /// <summary>
        /// str_From and str_To are the range labels for user-added numeric panels, with the
        /// parameter unit appended when there is one.
        /// </summary>
        [Translatable]
        public string str_From = "От";

        [Translatable]
        public string str_To = "До";

        /// <summary>
        /// Leaves the synchronizer and both parameter lists null, so both lookups stay empty and
        /// RestoreSettings skips the parameter panels.
        /// </summary>
        public DrivingQualityUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes the shell, GUID, parameter list and current expression to BasicUC, then builds
        /// the lookup sources and remembers the tab index to restore on Load.
        /// </summary>
        public DrivingQualityUC(IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam, DeviceDataHandlerSynchronizer _synchronizer, int _lastTabIndexOfDQ) : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();

            this._synchronizer = _synchronizer;
            if (this._synchronizer != null)
            {
                // Every item in grpsAndPrms that is not a DeviceParameter counts as a group; each
                // parameter is paired with the first group whose name equals its groupName, or
                // with null if none matches.
                var liGroups = this._synchronizer.grpsAndPrms.Where(m => !(m is DeviceParameter)).ToList();

                // Numeric candidates are parameters returning Double from the Reports or Standart
                // lists, projected to DeviceParameterItem with caption, name and unit.
                paramItemsForNumericInput = this._synchronizer.grpsAndPrms.OfType<DeviceParameter>().
                                                                                     Where(m => (m.returnType == ReturnType.Double &&
                                                                                                     (m.list == DevPrmsType.Reports || m.list == DevPrmsType.Standart) &&
                                                                                                     !m.name.StartsWith(""))).
                                                                                     Select(m => new DeviceParameterItem(liGroups.FirstOrDefault(gr => gr.name == m.groupName), m.caption, m.name, m._unit)).
                                                                                     ToList();
                // The lookup shows Description but its EditValue is the parameter Name, which is
                // the same string later stored in panel Tags and dictionary keys.
                lookUpParamName.Properties.DisplayMember = "Description";
                lookUpParamName.Properties.ValueMember = "Name";
                lookUpParamName.Properties.DataSource = paramItemsForNumericInput;

                // Preselecting the first item raises EditValueChanged, which runs the Add-button
                // lock check; with an empty list EditValue stays unset and the lock check leaves
                // the button enabled.
                if (paramItemsForNumericInput.Count > 0)
                    lookUpParamName.EditValue = paramItemsForNumericInput[0].Name;

                // Same projection as above, but for parameters returning Bool.
                paramItemsForBooleanInput = this._synchronizer.grpsAndPrms.OfType<DeviceParameter>().
                                                                                    Where(m => (m.returnType == ReturnType.Bool &&
                                                                                    (m.list == DevPrmsType.Reports || m.list == DevPrmsType.Standart) &&
                                                                                    !m.name.StartsWith(""))).
                                                                                    Select(m => new DeviceParameterItem(liGroups.FirstOrDefault(gr => gr.name == m.groupName), m.caption, m.name, m._unit)).
                                                                                    ToList();

                lookUpBooleanParamName.Properties.DisplayMember = "Description";
                lookUpBooleanParamName.Properties.ValueMember = "Name";
                lookUpBooleanParamName.Properties.DataSource = paramItemsForBooleanInput;
                if (paramItemsForBooleanInput.Count > 0)
                    lookUpBooleanParamName.EditValue = paramItemsForBooleanInput[0].Name;
            }

            // Stored here but applied only in DrivingQualityUC_Load, once the tab control is on
            // screen.
            lastTabIndex = _lastTabIndexOfDQ;
        }

        private void DrivingQualityUC_Load(object sender, EventArgs e)
        {
            // The host panels are hidden because this page supplies all of its own editing
            // controls.
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
            // The speed panel's filter section is hidden; the speed tab only edits limits.
            speedUC.HideSpeedFilterPanel();
            // Selecting the page raises SelectedPageChanged, which writes the same index back into
            // lastTabIndex.
            tabControl.SelectedTabPageIndex = lastTabIndex;
        }


#region Методы DesignerWizard
        /// <summary>
        /// Builds a fresh DrivingQualitySettings from the current control state; the order of
        /// assignments does not matter because each reads an independent control.
        /// </summary>
        public override BasicSettings GetSettings()
        {
            DrivingQualitySettings settings = new DrivingQualitySettings();

            settings.SpeedControlEnabled = checkEdit_SpeedControl.Checked;

            // The double cast needs EditValue to hold a boxed decimal: it first unboxes the
            // decimal, then truncates it to int, so 24.0 becomes 24.
            settings.AveragingInHours = (int)(decimal)spEdit_AccelerationInHours.EditValue;

            settings.NormalPointsLimit = (int)(decimal)spEdit_NormalPoints.EditValue;

            settings.VerticalDrivingQualitySettings = verticalAccelerationUC.GetSettings();

            settings.SpeedDrivingQualitySettings = speedUC.GetSettings();

            settings.DecelerationDrivingQualitySettings = decelerationUC.GetSettings();

            settings.IdealPointsLimit = (int)(decimal)spEdit_IdealPoints.EditValue;

            settings.LateralDrivingQualitySettings = lateralAccelerationUC.GetSettings();

            settings.GoodPointsLimit = (int)(decimal)spEdit_GoodPoints.EditValue;

            settings.AggressiveDrivingControlEnabled = checkEdit_AggressiveDriving.Checked;

            // Keys are the panel Tags, i.e. parameter names. If two panels carried the same name,
            // only the first one met in the Controls collection would be kept.
            Dictionary<string, DrivingQualityNumericSettings> temp = new Dictionary<string, DrivingQualityNumericSettings>();
            foreach (var item in xtraScrollableControl_NumericParams.Controls.OfType<DrivingQualityNumericUC>())
            {
                if (!temp.ContainsKey(item.Tag as string))
                    temp.Add(item.Tag as string, item.GetSettings());
            }
            settings.NumericParametersSettings = temp;

            // Only the time radio is read; averaging by distance is taken as its negation when
            // settings are restored.
            settings.AveragingByTime = checkEdit_AveragingByTime.Checked;

            settings.DrivingQualityEnabled = checkEdit_DrivingQuality.Checked;

            settings.AccelerationDrivingQualitySettings = accelerationUC.GetSettings();

            settings.BadPointsLimit = (int)(decimal)spEdit_BadPoints.EditValue;

            settings.AveragingInKM = (int)(decimal)spEdit_AccelerationInKM.EditValue;

            Dictionary<string, DrivingQualityBooleanSettings> temp_BooleanSettings = new Dictionary<string, DrivingQualityBooleanSettings>();
            foreach (var item in xtraScrollableControl_BooleanParams.Controls.OfType<DrivingQualityBooleanUC>())
            {
                if (!temp_BooleanSettings.ContainsKey(item.Tag as string))
                    temp_BooleanSettings.Add(item.Tag as string, item.GetSettings());
            }
            settings.BooleanParametersSettings = temp_BooleanSettings;
            return settings;
        }

        /// <summary>
        /// Translates the five fixed panels, then either applies the given settings or installs
        /// defaults. The order matters: each master checkbox is set before its dependent panel so
        /// that the enable state is right before values are loaded.
        /// </summary>
        public override void RestoreSettings(BasicSettings settings)
        {
            baseShellProvider.TranslateForm(speedUC);
            baseShellProvider.TranslateForm(lateralAccelerationUC);
            baseShellProvider.TranslateForm(verticalAccelerationUC);
            baseShellProvider.TranslateForm(decelerationUC);
            baseShellProvider.TranslateForm(accelerationUC);

            // Any other BasicSettings type, or null, falls through to the default branch.
            DrivingQualitySettings settingsToParse = settings as DrivingQualitySettings;
            if (settingsToParse != null)
            {
                checkEdit_DrivingQuality.Checked = settingsToParse.DrivingQualityEnabled;

                // The handler is called directly because assigning Checked its current value
                // raises no CheckedChanged, which would leave the tabs and the group with stale
                // enable states. The handler also runs SetCaptions.
                checkEdit_DrivingQuality_CheckedChanged(checkEdit_DrivingQuality, EventArgs.Empty);

                checkEdit_AveragingByTime.Checked = settingsToParse.AveragingByTime;

                // Both radios of group 0 are set explicitly so exactly one is checked even if only
                // one assignment would raise an event.
                checkEdit_AveragingByDistance.Checked = !settingsToParse.AveragingByTime;

                // Sender is ignored by this handler, so null is passed; it enables only the spin
                // editor matching the chosen averaging mode.
                checkEdit_Averaging_CheckedChanged(null, EventArgs.Empty);

                spEdit_AccelerationInHours.EditValue = settingsToParse.AveragingInHours;

                spEdit_AccelerationInKM.EditValue = settingsToParse.AveragingInKM;

                spEdit_IdealPoints.EditValue = settingsToParse.IdealPointsLimit;

                spEdit_GoodPoints.EditValue = settingsToParse.GoodPointsLimit;

                spEdit_NormalPoints.EditValue = settingsToParse.NormalPointsLimit;

                spEdit_BadPoints.EditValue = settingsToParse.BadPointsLimit;

                checkEdit_SpeedControl.Checked = settingsToParse.SpeedControlEnabled;

                checkEdit_SpeedControl_CheckedChanged(checkEdit_SpeedControl, EventArgs.Empty);

                speedUC.SetSettings(settingsToParse.SpeedDrivingQualitySettings);

                checkEdit_AggressiveDriving.Checked = settingsToParse.AggressiveDrivingControlEnabled;

                checkEdit_AggressiveDriving_CheckedChanged(checkEdit_AggressiveDriving, EventArgs.Empty);

                accelerationUC.SetSettings(settingsToParse.AccelerationDrivingQualitySettings);

                decelerationUC.SetSettings(settingsToParse.DecelerationDrivingQualitySettings);

                lateralAccelerationUC.SetSettings(settingsToParse.LateralDrivingQualitySettings);

                verticalAccelerationUC.SetSettings(settingsToParse.VerticalDrivingQualitySettings);

                // Saved parameter keys are looked up in the current lists; a key with no matching
                // parameter item is skipped, so its saved thresholds are not shown and are absent
                // from the next GetSettings.
                if (paramItemsForNumericInput != null)
                {
                    foreach (var item in settingsToParse.NumericParametersSettings)
                    {
                        DeviceParameterItem paramItem = paramItemsForNumericInput.FirstOrDefault(m => m.Name == item.Key);
                        // scrollToControl false keeps the panel in the position Controls.Add gave
                        // it instead of moving it to the front of the z-order.
                        if (paramItem != null)
                            AddParamPanelToNumbericControl(paramItem, item.Value, false);
                    }
                }

                if (paramItemsForBooleanInput != null)
                {
                    foreach (var item in settingsToParse.BooleanParametersSettings)
                    {
                        DeviceParameterItem paramItem = paramItemsForBooleanInput.FirstOrDefault(m => m.Name == item.Key);
                        if (paramItem != null)
                            AddParamPanelToBooleanControl(paramItem, item.Value, false);
                    }
                }
            }
            else
            {
                // Default speed bands: five ViolationLimit entries whose first two arguments chain
                // end to end (null–0, 0–20, 20–40, 40–60, 60–null), with third arguments 1, 1, 2,
                // 3, 4, over a period of 60.
                DrivingQualityNumericSettings SpeedControlSettings = new DrivingQualityNumericSettings();
                SpeedControlSettings.PeriodOfTime = 60;
                SpeedControlSettings.ViolationLimits.Add(
                    new ViolationLimit(null, 0, 1));
                SpeedControlSettings.ViolationLimits.Add(
                    new ViolationLimit(0, 20, 1));
                SpeedControlSettings.ViolationLimits.Add(
                    new ViolationLimit(20, 40, 2));
                SpeedControlSettings.ViolationLimits.Add(
                    new ViolationLimit(40, 60, 3));
                SpeedControlSettings.ViolationLimits.Add(
                    new ViolationLimit(60, null, 4));
                speedUC.SetSettings(SpeedControlSettings);


                // The four acceleration-type defaults each get a single open-ended band starting
                // at 0 with weight 1 and a period of 1. Acceleration and deceleration use a
                // minimum speed of 0, while lateral and vertical use 10.
                DrivingQualityNumericSettings AccelerationControlSettings = new DrivingQualityNumericSettings();
                AccelerationControlSettings.PeriodOfTime = 1;
                AccelerationControlSettings.ViolationLimits.Add(
                    new ViolationLimit(0, null, 1));
                AccelerationControlSettings.MinSpeedLimit = 0;
                accelerationUC.SetSettings(AccelerationControlSettings);


                DrivingQualityNumericSettings DecelerationControlSettings = new DrivingQualityNumericSettings();
                DecelerationControlSettings.PeriodOfTime = 1;
                DecelerationControlSettings.ViolationLimits.Add(
                    new ViolationLimit(0, null, 1));
                DecelerationControlSettings.MinSpeedLimit = 0;
                decelerationUC.SetSettings(DecelerationControlSettings);


                DrivingQualityNumericSettings LateralDecelerationControlSettings = new DrivingQualityNumericSettings();
                LateralDecelerationControlSettings.PeriodOfTime = 1;
                LateralDecelerationControlSettings.ViolationLimits.Add(
                    new ViolationLimit(0, null, 1));
                LateralDecelerationControlSettings.MinSpeedLimit = 10;
                lateralAccelerationUC.SetSettings(LateralDecelerationControlSettings);

                DrivingQualityNumericSettings VerticalDecelarationControlSettings = new DrivingQualityNumericSettings();
                VerticalDecelarationControlSettings.PeriodOfTime = 1;
                VerticalDecelarationControlSettings.ViolationLimits.Add(
                    new ViolationLimit(0, null, 1));
                VerticalDecelarationControlSettings.MinSpeedLimit = 10;
                verticalAccelerationUC.SetSettings(VerticalDecelarationControlSettings);
                // Returning here skips SetCaptions, so on this path the child captions are next
                // set when checkEdit_DrivingQuality_CheckedChanged runs.
                return;
            }

            SetCaptions();
        }

        /// <summary>
        /// Pushes the caption and range strings to the fixed panels. It runs after every change of
        /// the master checkbox, so the texts are reapplied whenever the tabs are enabled or
        /// disabled.
        /// </summary>
        void SetCaptions()
        {
            speedUC.SetCaptionAndStrings(str_SpeedCaption, str_SpeedMin, str_SpeedMax);
            verticalAccelerationUC.SetCaptionAndStrings(str_VerticalCaption, str_AccelerationMin, str_AccelerationMax);
            lateralAccelerationUC.SetCaptionAndStrings(str_LateralCaption, str_AccelerationMin, str_AccelerationMax);
            decelerationUC.SetCaptionAndStrings(str_DecelerationCaption, str_AccelerationMin, str_AccelerationMax);
            accelerationUC.SetCaptionAndStrings(str_AccelerationCaption, str_AccelerationMin, str_AccelerationMax);
        }

        #endregion

#region Обработка GUI

        private void checkEdit_SpeedControl_CheckedChanged(object sender, EventArgs e)
        {
            speedUC.Enabled = checkEdit_SpeedControl.Checked;
        }

        private void checkEdit_AggressiveDriving_CheckedChanged(object sender, EventArgs e)
        {
            xtraScrollableControl_agress.Enabled = checkEdit_AggressiveDriving.Checked;
        }

        private void checkEdit_DrivingQuality_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment gives the group and the four secondary tab pages the same
            // enabled state. The main tab is left alone so the master checkbox stays reachable.
            groupControl_DQ.Enabled = tabPage_Speed.PageEnabled = tabPage_Aggressive.PageEnabled = tabPage_NumericParams.PageEnabled = tabPage_BooleanParams.PageEnabled = checkEdit_DrivingQuality.Checked;
            SetCaptions();
        }

        /// <summary>
        /// Shared by both averaging radios; since they form one radio group, exactly one of the two
        /// spin editors ends up enabled.
        /// </summary>
        private void checkEdit_Averaging_CheckedChanged(object sender, EventArgs e)
        {
            spEdit_AccelerationInHours.Enabled = checkEdit_AveragingByTime.Checked;
            spEdit_AccelerationInKM.Enabled = checkEdit_AveragingByDistance.Checked;
        }

        private void SimpleButton_AddNumericControl_Click(object sender, EventArgs e)
        {
            // GetSelectedDataRow returns the bound item behind the current EditValue. When nothing
            // is selected or the row is not a DeviceParameterItem, no panel is added.
            if (!(lookUpParamName.GetSelectedDataRow() is DeviceParameterItem))
                return;

            AddParamPanelToNumbericControl(lookUpParamName.GetSelectedDataRow() as DeviceParameterItem, new DrivingQualityNumericSettings());
        }

        /// <summary>
        /// Creates one threshold panel for a numeric parameter, translates it, loads the given
        /// settings and stacks it in the scrollable area. Layout is suspended around the whole
        /// sequence so the docking pass runs once, at ResumeLayout.
        /// </summary>
        void AddParamPanelToNumbericControl(DeviceParameterItem selectedParamItem, DrivingQualityNumericSettings SettingsToApply, bool scrollToControl = true)
        {
            this.SuspendLayout();
            DrivingQualityNumericUC drivingQualityNumericUC = new DrivingQualityNumericUC();
            baseShellProvider.TranslateForm(drivingQualityNumericUC);
            drivingQualityNumericUC.SetSettings(SettingsToApply);
            // Range labels get the unit after a comma: with Unit "V" they read str_From + ", V"
            // and str_To + ", V"; with an empty or null unit they are just str_From and str_To.
            drivingQualityNumericUC.SetCaptionAndStrings("Ограничения для " + selectedParamItem.Description, str_From + (string.IsNullOrEmpty(selectedParamItem.Unit) ? "" : ", " + selectedParamItem.Unit), str_To + (string.IsNullOrEmpty(selectedParamItem.Unit) ? "" : ", " + selectedParamItem.Unit));
            // Leaves 15 pixels of the scroll area's width free; Dock = Top then stretches the
            // panel across the area.
            drivingQualityNumericUC.Width = xtraScrollableControl_NumericParams.Width - 15;
            drivingQualityNumericUC.Dock = DockStyle.Top;
            xtraScrollableControl_NumericParams.Controls.Add(drivingQualityNumericUC);

            SimpleButton simpleButton_Remove = new SimpleButton { Top = 0, Left = 0, Text = "X", Width = 18, Height = 20 };
            // The remove button and its panel share the parameter name as Tag, so a click can be
            // tied to the right panel and GetSettings keys the panel by that name.
            simpleButton_Remove.Tag = drivingQualityNumericUC.Tag = selectedParamItem.Name;
            simpleButton_Remove.Click += new EventHandler(SimpleButton_CloseNumericControl_Click);
            drivingQualityNumericUC.Controls.Add(simpleButton_Remove);
            // Keeps the X button above the panel's own child controls at its top-left corner.
            simpleButton_Remove.BringToFront();


            // BringToFront changes the z-order, which for Dock = Top siblings decides where the
            // new panel stacks among the existing ones.
            if (scrollToControl)
                drivingQualityNumericUC.BringToFront();

            drivingQualityNumericUC.Focus();

            xtraScrollableControl_NumericParams.ScrollControlIntoView(drivingQualityNumericUC);

            this.ResumeLayout();

            // Adding a panel does not change the lookup's EditValue, so the lock check is run by
            // hand to disable Add for the parameter just added.
            SimpleButton_AddNumericControl_Lock(null, null);
        }

        /// <summary>
        /// Disables the Add button when a panel whose Tag equals the selected parameter name
        /// already exists. Example: with "X" selected and a panel tagged "X" present, the button
        /// turns off; a non-string EditValue, such as null, leaves it enabled.
        /// </summary>
        private void SimpleButton_AddNumericControl_Lock(object sender, EventArgs e)
        {
            bool flag = false;

            if (lookUpParamName.EditValue is string)
            {
                foreach (var item in xtraScrollableControl_NumericParams.Controls)
                {
                    // Every child is cast to Control and its Tag to string, so the check relies on
                    // each child of the scroll area carrying a string or null Tag.
                    if (((string)lookUpParamName.EditValue) == (string)((Control)item).Tag)
                    {
                        flag = true;
                        break;
                    }
                }
            }

            simpleButton_AddNumericControl.Enabled = !flag;
        }

        /// <summary>
        /// Boolean counterpart of the numeric Add handler: nothing happens unless the selected row
        /// is a DeviceParameterItem.
        /// </summary>
        private void SimpleButton_AddBooleanControl_Click(object sender, EventArgs e)
        {
            if (!(lookUpBooleanParamName.GetSelectedDataRow() is DeviceParameterItem))
                return;

            AddParamPanelToBooleanControl(lookUpBooleanParamName.GetSelectedDataRow() as DeviceParameterItem, new DrivingQualityBooleanSettings());
        }

        /// <summary>
        /// Same steps as AddParamPanelToNumbericControl, but builds a DrivingQualityBooleanUC with
        /// a single caption and no range labels.
        /// </summary>
        void AddParamPanelToBooleanControl(DeviceParameterItem selectedParamItem, DrivingQualityBooleanSettings SettingsToApply, bool scrollToControl = true)
        {
            this.SuspendLayout();
            DrivingQualityBooleanUC drivingQualityBooleanUC = new DrivingQualityBooleanUC();
            baseShellProvider.TranslateForm(drivingQualityBooleanUC);
            drivingQualityBooleanUC.SetSettings(SettingsToApply);
            drivingQualityBooleanUC.SetCaption("Порог для " + selectedParamItem.Description);
            drivingQualityBooleanUC.Width = xtraScrollableControl_BooleanParams.Width - 15;
            drivingQualityBooleanUC.Dock = DockStyle.Top;
            xtraScrollableControl_BooleanParams.Controls.Add(drivingQualityBooleanUC);

            SimpleButton simpleButton_Remove = new SimpleButton { Top = 0, Left = 0, Text = "X", Width = 18, Height = 20 };
            // Shared Tag again links the remove button, the panel and the dictionary key in
            // GetSettings.
            simpleButton_Remove.Tag = drivingQualityBooleanUC.Tag = selectedParamItem.Name;
            simpleButton_Remove.Click += new EventHandler(SimpleButton_CloseBooleanControl_Click);
            drivingQualityBooleanUC.Controls.Add(simpleButton_Remove);
            simpleButton_Remove.BringToFront();


            if (scrollToControl)
                drivingQualityBooleanUC.BringToFront();

            drivingQualityBooleanUC.Focus();

            xtraScrollableControl_BooleanParams.ScrollControlIntoView(drivingQualityBooleanUC);

            this.ResumeLayout();

            // Re-run by hand because adding a panel raises no EditValueChanged on the boolean
            // lookup.
            SimpleButton_AddBooleanControl_Lock(null, null);
        }

        /// <summary>
        /// Same duplicate rule as the numeric lock, applied to the boolean scroll area and lookup.
        /// </summary>
        private void SimpleButton_AddBooleanControl_Lock(object sender, EventArgs e)
        {
            bool flag = false;

            if (lookUpBooleanParamName.EditValue is string)
            {
                foreach (var item in xtraScrollableControl_BooleanParams.Controls)
                {
                    if (((string)lookUpBooleanParamName.EditValue) == (string)((Control)item).Tag)
                    {
                        flag = true;
                        break;
                    }
                }
            }

            simpleButton_AddBooleanControl.Enabled = !flag;
        }
#endregion

        /// <summary>
        /// Keeps lastTabIndex in step with the visible page, including the change made in
        /// DrivingQualityUC_Load.
        /// </summary>
        private void tabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            lastTabIndex = tabControl.SelectedTabPageIndex;
        }

    }
}
