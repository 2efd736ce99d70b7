/*
 * Edits an engine's settings: the motohours and rotation sources, the fuel consumption method with
 * its norms, and the fuel tanks. The constructor fills the lookup editors from the designer
 * parameter list. RestoreSettings binds the five norm editors to the shell and then copies an
 * EngineSettings into the controls, while GetSettings reads the controls back into a new
 * EngineSettings. Lookups hold a parameter GUID, and both methods re-query the data sources to map
 * that GUID to an expression. FuelTypeChangedHandler shows only the panel for the chosen
 * consumption type, and searchEditEngineMotohours_ValueChangedHandler keeps the parking controls
 * enabled only when they apply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Properties;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public class EnginesUC : BasicItemUC
    {
        /// <summary>
        /// Expressions of group Consumptions; data source of the consumption parameter lookup.
        /// </summary>
        private readonly List<DesignerParamExpression> engineConsumptionFields;
        /// <summary>
        /// Expressions of group ExpFuelLevel; data source of the tank checked combo, and the list
        /// both settings methods use to map tank GUIDs.
        /// </summary>
        private readonly List<DesignerParamExpression> summerOrWinterNormParamFields;
        /// <summary>
        /// Five display/value pairs built in the constructor and bound to the consumption type
        /// lookup, which keeps its fixed DropDownRows of 5.
        /// </summary>
        private readonly List<FuelConsumptionTypeItem> fuelConsumptionTypes = new List<FuelConsumptionTypeItem>();

        private IContainer components;
        private PanelControl panelControlEngine;
        private PanelControl panelControlByTanks;
        private PanelControl panelControlByMovingTime;
        private PanelControl panelControlByMotohours;
        private PanelControl panelControlByDistance;
        private PanelControl panelControlByConsumption;
        private PanelControl panelControlCommon;
        private LabelControl labelControlMotohours;
        private LabelControl labelControlFuelConsumptionType;
        private LookUpEdit searchEditEngineMotohours;
        private LookUpEdit comboBoxEditFuelConsumptionType;
        private LookUpEdit searchLookUpEditConsumptionParam;
        private LabelControl labelControlConsumptionParam;
        private CheckEdit checkEditIsParkingParamExist;
        private LabelControl labelControlWinter;
        private LabelControl labelControlSummer;
        private LabelControl labelControlNormOfConsumption;
        private LabelControl labelControlFuelByMHNorm;
        private LabelControl labelControlFuelByMovingTimeNorm;
        private LabelControl labelControlTanks;
        private CheckedComboBoxEdit checkedComboBoxEditTanks;
        private LabelControl labelControlTanksHint;
        private CheckEdit checkEditSubtractVolume;
        private LookUpEdit searchLookUpEditRPM;
        private LabelControl labelControlRPM;
        private ValueOrReestrPopupContainer valueOrReestrPopupContainerEditConsumptionOnParksNorm;
        private ValueOrReestrPopupContainer valueOrReestrPopupContainerEditWinterNormOfConsumption;
        private ValueOrReestrPopupContainer valueOrReestrPopupContainerEditSummerNormOfConsumption;
        private ValueOrReestrPopupContainer valueOrReestrPopupContainerEditFuelByMovingTimeNorm;
        private ValueOrReestrPopupContainer valueOrReestrPopupContainerEditFuelByMHNorm;

        #region конструкторы
        /// <summary>
        /// Builds the controls only; data sources, base values and both expression lists are left
        /// unset.
        /// </summary>
        public EnginesUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds every lookup to data taken from ParamsList and the shell, after the base
        /// constructor has stored them for later re-queries.
        /// </summary>
        public EnginesUC(AGInterfaces.UI.IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
            fuelConsumptionTypes.Add(new FuelConsumptionTypeItem(Resources.str_ByConsumption, FuelConsumptionType.ByConsumption));
            fuelConsumptionTypes.Add(new FuelConsumptionTypeItem(Resources.str_ByDistanceAndMotohours, FuelConsumptionType.ByDistanceAndMotohours));
            fuelConsumptionTypes.Add(new FuelConsumptionTypeItem(Resources.str_ByMotohours, FuelConsumptionType.ByMotohours));
            fuelConsumptionTypes.Add(new FuelConsumptionTypeItem(Resources.str_ByMovingTime, FuelConsumptionType.ByMovingTime));
            fuelConsumptionTypes.Add(new FuelConsumptionTypeItem(Resources.str_ByTanks, FuelConsumptionType.ByTanks));
            comboBoxEditFuelConsumptionType.Properties.DataSource = fuelConsumptionTypes;
            // Set after the data source is bound; the EditValueChanged subscription from
            // InitializeComponent routes this to FuelTypeChangedHandler, which shows the
            // ByConsumption panel.
            comboBoxEditFuelConsumptionType.EditValue = FuelConsumptionType.ByConsumption;

            var motohoursDS = Extenders.GetEngineMotohoursDS(ParamsList, baseShellProvider, CurrGuid);
            searchEditEngineMotohours.Properties.DataSource = motohoursDS;
            // Shrinks the drop-down to the item count when there are fewer than 7, e.g. 3
            // motohours sources give 3 rows; 7 or more keep the editor's default.
            if (motohoursDS.Count < 7)
            {
                searchEditEngineMotohours.Properties.DropDownRows = motohoursDS.Count;
            }
            var rotationDS = Extenders.GetEngineRotationDS(ParamsList, baseShellProvider, CurrGuid);
            searchLookUpEditRPM.Properties.DataSource = rotationDS;
            if (rotationDS.Count < 7)
            {
                searchLookUpEditRPM.Properties.DropDownRows = rotationDS.Count;
            }

            //добавим Выражения-топливные баки
            summerOrWinterNormParamFields = DesignerParamListExtenders.GetExpressionListByType(ParamsList, ParamGroupType.ExpFuelLevel);
            checkedComboBoxEditTanks.Properties.DataSource = summerOrWinterNormParamFields;
            if (summerOrWinterNormParamFields.Count < 7)
            {
                // Unlike the other lookups, this adds one row to the count, e.g. 2 tank
                // expressions give 3 rows.
                checkedComboBoxEditTanks.Properties.DropDownRows = summerOrWinterNormParamFields.Count+1;
            }

            engineConsumptionFields = DesignerParamListExtenders.GetExpressionListByType(ParamsList, ParamGroupType.Consumptions);
            searchLookUpEditConsumptionParam.Properties.DataSource = engineConsumptionFields;
            if (engineConsumptionFields.Count < 7)
            {
                searchLookUpEditConsumptionParam.Properties.DropDownRows = engineConsumptionFields.Count;
            }
        }

        #endregion

        #region

        /// <summary>
        /// Hides the base control's bottom and right panels so only this control's layout is shown.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
        }

        #endregion

        #region переопределения базовых методов

        /// <summary>
        /// Starts from a fresh EngineSettings, so anything not selected keeps that type's defaults
        /// rather than a previous value.
        /// </summary>
        public override BasicSettings GetSettings()
        {
            EngineSettings engineSettings = new EngineSettings();
            if (searchEditEngineMotohours.EditValue != null)
            {
                // The data source is fetched again rather than read from the bound list; if the
                // selected GUID no longer matches, the motohours fields stay at their defaults.
                DesignerParamExpression motohoursParam = (Extenders.GetEngineMotohoursDS(currentDesignerParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(
                   obj => obj.ParamGuid == (Guid)searchEditEngineMotohours.EditValue));
                if (motohoursParam != null)
                {
                    engineSettings.MotohoursIsBaseParam = motohoursParam.paramType;
                    // Sensor sources are stored by ParamField and all others by ParamGuid;
                    // RestoreSettings looks them up the same way, so the two branches must stay in
                    // step.
                    if (motohoursParam.paramType == ParamType.Sensor)
                    {
                        engineSettings.MotohoursSensorBaseParam = motohoursParam.ParamField;
                    }
                    else
                    {
                        engineSettings.MotohoursSensorParamGuid = motohoursParam.ParamGuid;
                    }
                }
            }

            if (searchLookUpEditRPM.EditValue != null)
            {
                // Rotation source is resolved exactly like motohours, with the same
                // sensor-by-field, other-by-GUID split.
                DesignerParamExpression paramRotations = (Extenders.GetEngineRotationDS(currentDesignerParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(
                    obj => obj.ParamGuid == (Guid)searchLookUpEditRPM.EditValue));
                if (paramRotations != null)
                {
                    engineSettings.RotationsIsBaseParam = paramRotations.paramType;
                    if (paramRotations.paramType == ParamType.Sensor)
                    {
                        engineSettings.RotationsBaseParam = paramRotations.ParamField;
                    }
                    else
                    {
                        engineSettings.RotationsParamGuid = paramRotations.ParamGuid;
                    }
                }
            }

            //расход топлива
            if (comboBoxEditFuelConsumptionType.EditValue != null)
            {
                // With no selection the EngineSettings default type is kept.
                engineSettings.FuelConsumptionType = (FuelConsumptionType)comboBoxEditFuelConsumptionType.EditValue;
            }

            // Guid.Empty stands for "no consumption parameter".
            engineSettings.ConsumptionParamGuid = searchLookUpEditConsumptionParam.EditValue != null
                ? (Guid)searchLookUpEditConsumptionParam.EditValue
                : Guid.Empty;

            // Each norm editor's EditValue is cast straight to ValueOrReestrParam; a null value
            // stays null in the settings.
            engineSettings.SummerNormOfConsumptionVoRP = (ValueOrReestrParam)valueOrReestrPopupContainerEditSummerNormOfConsumption.EditValue;

            engineSettings.WinterNormOfConsumptionVoRP = (ValueOrReestrParam)valueOrReestrPopupContainerEditWinterNormOfConsumption.EditValue;

            engineSettings.ConsumptionOnParksNormVoRP = (ValueOrReestrParam)valueOrReestrPopupContainerEditConsumptionOnParksNorm.EditValue;

            engineSettings.FuelByMovingTimeNormVoRP = (ValueOrReestrParam)valueOrReestrPopupContainerEditFuelByMovingTimeNorm.EditValue;

            engineSettings.FuelByMHNormVoRP = (ValueOrReestrParam)valueOrReestrPopupContainerEditFuelByMHNorm.EditValue;

            // Saved as the checkbox state even when the checkbox is disabled, because disabling it
            // does not clear it.
            engineSettings.ConsumptionOnParks = checkEditIsParkingParamExist.Checked;

            // Only checked items count; each value is matched against the fuel-level expressions,
            // and a value that is not a Guid becomes null through the as-cast and matches nothing.
            foreach (CheckedListBoxItem item in checkedComboBoxEditTanks.Properties.Items)
            {
                if (item.CheckState != CheckState.Checked)
                {
                    continue;
                }
                DesignerParamExpression paramItem =
                    summerOrWinterNormParamFields.FirstOrDefault(obj => obj.ParamGuid == (item.Value as Guid?));
                if (paramItem != null)
                {
                    engineSettings.TanksList.Add(paramItem.ParamGuid);
                }
            }

            engineSettings.SubtractFuelDownVolume = checkEditSubtractVolume.Checked;

            return engineSettings;
        }

        /// <summary>
        /// Binds the five norm editors to the shell, the current GUID and PropType.Engine with a
        /// default of 1 before the type check, so they are prepared even when no settings are
        /// given.
        /// </summary>
        public override void RestoreSettings(BasicSettings settings)
        {
            valueOrReestrPopupContainerEditSummerNormOfConsumption.setAGParams(baseShellProvider, CurrGuid, PropType.Engine);
            valueOrReestrPopupContainerEditSummerNormOfConsumption.setDefaultValue(1);
            valueOrReestrPopupContainerEditWinterNormOfConsumption.setAGParams(baseShellProvider, CurrGuid, PropType.Engine);
            valueOrReestrPopupContainerEditWinterNormOfConsumption.setDefaultValue(1);
            valueOrReestrPopupContainerEditConsumptionOnParksNorm.setAGParams(baseShellProvider, CurrGuid, PropType.Engine);
            valueOrReestrPopupContainerEditConsumptionOnParksNorm.setDefaultValue(1);
            valueOrReestrPopupContainerEditFuelByMHNorm.setAGParams(baseShellProvider, CurrGuid, PropType.Engine);
            valueOrReestrPopupContainerEditFuelByMHNorm.setDefaultValue(1);
            valueOrReestrPopupContainerEditFuelByMovingTimeNorm.setAGParams(baseShellProvider, CurrGuid, PropType.Engine);
            valueOrReestrPopupContainerEditFuelByMovingTimeNorm.setDefaultValue(1);
            // Null or a different settings type ends here; the lookups keep their constructor
            // state.
            EngineSettings engineSettings = settings as EngineSettings;
            if (engineSettings == null)
            {
                return;
            }

            // Mirrors GetSettings: sensor sources are found by ParamField, others by ParamGuid.
            var params1 = engineSettings.MotohoursIsBaseParam == ParamType.Sensor
                ? (Extenders.GetEngineMotohoursDS(currentDesignerParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().
                    FirstOrDefault(obj => obj.ParamField == engineSettings.MotohoursSensorBaseParam))
                : (Extenders.GetEngineMotohoursDS(currentDesignerParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().
                    FirstOrDefault(obj => obj.ParamGuid == engineSettings.MotohoursSensorParamGuid));

            if (params1 != null)
            {
                // With no match the lookup keeps whatever it held before.
                searchEditEngineMotohours.EditValue = params1.ParamGuid;
            }

            var rparams = engineSettings.RotationsIsBaseParam == ParamType.Sensor
                ? (Extenders.GetEngineRotationDS(currentDesignerParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().
                    FirstOrDefault(obj => obj.ParamField == engineSettings.RotationsBaseParam))
                : (Extenders.GetEngineRotationDS(currentDesignerParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().
                    FirstOrDefault(obj => obj.ParamGuid == engineSettings.RotationsParamGuid));

            if (rparams != null)
            {
                searchLookUpEditRPM.EditValue = rparams.ParamGuid;
            }
            comboBoxEditFuelConsumptionType.EditValue = engineSettings.FuelConsumptionType;
            // Called directly so the panels match the restored type even when it equals the
            // current value and no change event follows.
            FuelTypeChangedHandler(null, null);
            searchLookUpEditConsumptionParam.EditValue = engineSettings.ConsumptionParamGuid;
            // Refresh after each assignment redraws the popup editor with the restored value.
            valueOrReestrPopupContainerEditSummerNormOfConsumption.EditValue = engineSettings.SummerNormOfConsumptionVoRP;
            valueOrReestrPopupContainerEditSummerNormOfConsumption.Refresh();
            valueOrReestrPopupContainerEditWinterNormOfConsumption.EditValue = engineSettings.WinterNormOfConsumptionVoRP;
            valueOrReestrPopupContainerEditWinterNormOfConsumption.Refresh();
            checkEditIsParkingParamExist.Checked = engineSettings.ConsumptionOnParks;
            // Called once both the motohours lookup and the parking checkbox are restored, so
            // their final combination decides what is enabled.
            searchEditEngineMotohours_ValueChangedHandler(null, null);
            valueOrReestrPopupContainerEditConsumptionOnParksNorm.EditValue = engineSettings.ConsumptionOnParksNormVoRP;
            valueOrReestrPopupContainerEditConsumptionOnParksNorm.Refresh();
            valueOrReestrPopupContainerEditFuelByMHNorm.EditValue = engineSettings.FuelByMHNormVoRP;
            valueOrReestrPopupContainerEditFuelByMHNorm.Refresh();
            valueOrReestrPopupContainerEditFuelByMovingTimeNorm.EditValue = engineSettings.FuelByMovingTimeNormVoRP;
            valueOrReestrPopupContainerEditFuelByMovingTimeNorm.Refresh();

            // Builds a comma-separated GUID string for SetEditValue, e.g. tanks A and B give
            // "A,B,"; GUIDs no longer among the fuel-level expressions are dropped.
            string tanklist = "";
            foreach (Guid item in engineSettings.TanksList)
            {
                DesignerParamExpression paramItem =
                    summerOrWinterNormParamFields.FirstOrDefault(obj => obj.ParamGuid == item);
                if (paramItem != null)
                {
                    tanklist = tanklist + paramItem.ParamGuid + ",";
                }
            }
            checkedComboBoxEditTanks.SetEditValue(tanklist);
            checkEditSubtractVolume.Checked = engineSettings.SubtractFuelDownVolume;

        }

        #endregion

        #region события

        /// <summary>
        /// Hides all five method panels, then shows the one for the selected type; the selected
        /// value is expected to be a non-null FuelConsumptionType.
        /// </summary>
        private void FuelTypeChangedHandler(object sender, EventArgs e)
        {
            panelControlByConsumption.Visible = false;
            panelControlByDistance.Visible = false;
            panelControlByMotohours.Visible = false;
            panelControlByMovingTime.Visible = false;
            panelControlByTanks.Visible = false;
            switch ((FuelConsumptionType)comboBoxEditFuelConsumptionType.EditValue
            )
            {
                case FuelConsumptionType.ByConsumption:
                    panelControlByConsumption.Visible = true;
                    break;
                case FuelConsumptionType.ByDistanceAndMotohours:
                    panelControlByDistance.Visible = true;
                    break;
                case FuelConsumptionType.ByMotohours:
                    panelControlByMotohours.Visible = true;
                    break;
                case FuelConsumptionType.ByMovingTime:
                    panelControlByMovingTime.Visible = true;
                    break;
                case FuelConsumptionType.ByTanks:
                    panelControlByTanks.Visible = true;
                    break;
            }
        }
        #endregion

        #region служебные обработчики событий
        /// <summary>
        /// Buttons[0] is the Delete button added first in InitializeComponent; ActionButtonIndex 1
        /// leaves the combo button as the default action.
        /// </summary>
        private void OnRPMButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button == ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)searchLookUpEditRPM.Properties).Buttons[0])
            {
                searchLookUpEditRPM.EditValue = null;
            }

        }

        /// <summary>
        /// Same clear-on-Delete logic as OnRPMButtonClick, for the motohours lookup.
        /// </summary>
        private void MotorsEditButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button == ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)searchEditEngineMotohours.Properties).Buttons[0])
            {
                searchEditEngineMotohours.EditValue = null;
            }
        }

        /// <summary>
        /// Serves both the motohours EditValueChanged and the parking checkbox CheckedChanged. The
        /// checkbox is enabled only when the selected GUID is among the motohours sources; the
        /// parking norm editor only when the checkbox is both enabled and checked.
        /// </summary>
        private void searchEditEngineMotohours_ValueChangedHandler(object sender, EventArgs e)
        {
            if (searchEditEngineMotohours.EditValue == null)
            {
                checkEditIsParkingParamExist.Enabled = false;
            }
            else
            {
                DesignerParamExpression param = Extenders.GetEngineMotohoursDS(currentDesignerParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(
                        obj => obj.ParamGuid == (Guid)searchEditEngineMotohours.EditValue);


                checkEditIsParkingParamExist.Enabled = param != null;
            }
            valueOrReestrPopupContainerEditConsumptionOnParksNorm.Enabled = checkEditIsParkingParamExist.Checked && checkEditIsParkingParamExist.Enabled;
        }
        #endregion

        #region переопределения Dispose
        /// <summary>
        /// Disposes the designer container before the base control cleans up.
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

        #region код дизайнера
        /// <summary>
        /// Stacks the common panel and the five method panels with Dock Top inside
        /// panelControlEngine, all method panels hidden until FuelTypeChangedHandler picks one. It
        /// hides the base panelLeft, panelMain and ContainerEditParam, starts the parking checkbox
        /// and parking norm editor disabled, limits each norm editor to floats from 0 to 9999999,
        /// and wires the value-change, button-click and Load handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            panelControlEngine = new PanelControl();
            panelControlByTanks = new PanelControl();
            checkEditSubtractVolume = new CheckEdit();
            labelControlTanksHint = new LabelControl();
            labelControlTanks = new LabelControl();
            checkedComboBoxEditTanks = new CheckedComboBoxEdit();
            panelControlByMovingTime = new PanelControl();
            valueOrReestrPopupContainerEditFuelByMovingTimeNorm = new ValueOrReestrPopupContainer();
            labelControlFuelByMovingTimeNorm = new LabelControl();
            panelControlByMotohours = new PanelControl();
            valueOrReestrPopupContainerEditFuelByMHNorm = new ValueOrReestrPopupContainer();
            labelControlFuelByMHNorm = new LabelControl();
            panelControlByDistance = new PanelControl();
            valueOrReestrPopupContainerEditConsumptionOnParksNorm = new ValueOrReestrPopupContainer();
            valueOrReestrPopupContainerEditWinterNormOfConsumption = new ValueOrReestrPopupContainer();
            valueOrReestrPopupContainerEditSummerNormOfConsumption = new ValueOrReestrPopupContainer();
            checkEditIsParkingParamExist = new CheckEdit();
            labelControlWinter = new LabelControl();
            labelControlSummer = new LabelControl();
            labelControlNormOfConsumption = new LabelControl();
            panelControlByConsumption = new PanelControl();
            searchLookUpEditConsumptionParam = new LookUpEdit();
            labelControlConsumptionParam = new LabelControl();
            panelControlCommon = new PanelControl();
            searchLookUpEditRPM = new LookUpEdit();
            labelControlRPM = new LabelControl();
            comboBoxEditFuelConsumptionType = new LookUpEdit();
            labelControlFuelConsumptionType = new LabelControl();
            searchEditEngineMotohours = new LookUpEdit();
            labelControlMotohours = new LabelControl();
            ((ISupportInitialize)panelLeft).BeginInit();
            ((ISupportInitialize)panelBaseParam).BeginInit();
            panelBaseParam.SuspendLayout();
            ((ISupportInitialize)panelMain).BeginInit();
            ((ISupportInitialize)ContainerEditParam.Properties).BeginInit();
            ((ISupportInitialize)panelControlEngine).BeginInit();
            panelControlEngine.SuspendLayout();
            ((ISupportInitialize)panelControlByTanks).BeginInit();
            panelControlByTanks.SuspendLayout();
            ((ISupportInitialize)checkEditSubtractVolume.Properties).BeginInit();
            ((ISupportInitialize)checkedComboBoxEditTanks.Properties).BeginInit();
            ((ISupportInitialize)panelControlByMovingTime).BeginInit();
            panelControlByMovingTime.SuspendLayout();
            ((ISupportInitialize)valueOrReestrPopupContainerEditFuelByMovingTimeNorm.Properties).BeginInit();
            ((ISupportInitialize)panelControlByMotohours).BeginInit();
            panelControlByMotohours.SuspendLayout();
            ((ISupportInitialize)valueOrReestrPopupContainerEditFuelByMHNorm.Properties).BeginInit();
            ((ISupportInitialize)panelControlByDistance).BeginInit();
            panelControlByDistance.SuspendLayout();
            ((ISupportInitialize)valueOrReestrPopupContainerEditConsumptionOnParksNorm.Properties).BeginInit();
            ((ISupportInitialize)valueOrReestrPopupContainerEditWinterNormOfConsumption.Properties).BeginInit();
            ((ISupportInitialize)valueOrReestrPopupContainerEditSummerNormOfConsumption.Properties).BeginInit();
            ((ISupportInitialize)checkEditIsParkingParamExist.Properties).BeginInit();
            ((ISupportInitialize)panelControlByConsumption).BeginInit();
            panelControlByConsumption.SuspendLayout();
            ((ISupportInitialize)searchLookUpEditConsumptionParam.Properties).BeginInit();
            ((ISupportInitialize)panelControlCommon).BeginInit();
            panelControlCommon.SuspendLayout();
            ((ISupportInitialize)searchLookUpEditRPM.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEditFuelConsumptionType.Properties).BeginInit();
            ((ISupportInitialize)searchEditEngineMotohours.Properties).BeginInit();
            SuspendLayout();
            // 
            // panelLeft
            // 
            panelLeft.Size = new Size(50, 438);
            panelLeft.Visible = false;
            // 
            // panelBaseParam
            // 
            panelBaseParam.Controls.Add(panelControlEngine);
            panelBaseParam.Dock = DockStyle.Fill;
            panelBaseParam.Location = new Point(50, 0);
            panelBaseParam.Size = new Size(378, 438);
            panelBaseParam.Controls.SetChildIndex(ContainerEditParam, 0);
            panelBaseParam.Controls.SetChildIndex(panelControlEngine, 0);
            // 
            // panelMain
            // 
            panelMain.Dock = DockStyle.Right;
            panelMain.Location = new Point(428, 0);
            panelMain.Size = new Size(0, 438);
            panelMain.Visible = false;
            // 
            // ContainerEditParam
            // 
            ContainerEditParam.Size = new Size(0, 20);
            ContainerEditParam.Visible = false;
            // 
            // panelControlEngine
            // 
            panelControlEngine.BorderStyle = BorderStyles.NoBorder;
            panelControlEngine.Controls.Add(panelControlByTanks);
            panelControlEngine.Controls.Add(panelControlByMovingTime);
            panelControlEngine.Controls.Add(panelControlByMotohours);
            panelControlEngine.Controls.Add(panelControlByDistance);
            panelControlEngine.Controls.Add(panelControlByConsumption);
            panelControlEngine.Controls.Add(panelControlCommon);
            panelControlEngine.Dock = DockStyle.Fill;
            panelControlEngine.Location = new Point(0, 0);
            panelControlEngine.Name = "panelControlEngine";
            panelControlEngine.Size = new Size(378, 438);
            panelControlEngine.TabIndex = 11;
            // 
            // panelControlByTanks
            // 
            panelControlByTanks.BorderStyle = BorderStyles.NoBorder;
            panelControlByTanks.Controls.Add(checkEditSubtractVolume);
            panelControlByTanks.Controls.Add(labelControlTanksHint);
            panelControlByTanks.Controls.Add(labelControlTanks);
            panelControlByTanks.Controls.Add(checkedComboBoxEditTanks);
            panelControlByTanks.Dock = DockStyle.Top;
            panelControlByTanks.Location = new Point(0, 244);
            panelControlByTanks.Name = "panelControlByTanks";
            panelControlByTanks.Size = new Size(378, 105);
            panelControlByTanks.TabIndex = 5;
            panelControlByTanks.Visible = false;
            // 
            // checkEditSubtractVolume
            // 
            checkEditSubtractVolume.Location = new Point(6, 48);
            checkEditSubtractVolume.Name = "checkEditSubtractVolume";
            checkEditSubtractVolume.Properties.Caption = "";
            checkEditSubtractVolume.Size = new Size(366, 19);
            checkEditSubtractVolume.TabIndex = 2;
            // 
            // labelControlTanksHint
            // 
            labelControlTanksHint.Location = new Point(6, 82);
            labelControlTanksHint.Name = "labelControlTanksHint";
            labelControlTanksHint.Size = new Size(255, 13);
            labelControlTanksHint.TabIndex = 3;
            labelControlTanksHint.Text = "";
            // 
            // labelControlTanks
            // 
            labelControlTanks.Location = new Point(6, 3);
            labelControlTanks.Name = "labelControlTanks";
            labelControlTanks.Size = new Size(137, 13);
            labelControlTanks.TabIndex = 0;
            labelControlTanks.Text = "";
            // 
            // checkedComboBoxEditTanks
            // 
            checkedComboBoxEditTanks.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            checkedComboBoxEditTanks.Location = new Point(6, 22);
            checkedComboBoxEditTanks.Name = "checkedComboBoxEditTanks";
            checkedComboBoxEditTanks.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            checkedComboBoxEditTanks.Properties.DisplayMember = "";
            checkedComboBoxEditTanks.Properties.ValueMember = "";
            checkedComboBoxEditTanks.Size = new Size(366, 20);
            checkedComboBoxEditTanks.TabIndex = 1;
            // 
            // panelControlByMovingTime
            // 
            panelControlByMovingTime.BorderStyle = BorderStyles.NoBorder;
            panelControlByMovingTime.Controls.Add(valueOrReestrPopupContainerEditFuelByMovingTimeNorm);
            panelControlByMovingTime.Controls.Add(labelControlFuelByMovingTimeNorm);
            panelControlByMovingTime.Dock = DockStyle.Top;
            panelControlByMovingTime.Location = new Point(0, 215);
            panelControlByMovingTime.Name = "panelControlByMovingTime";
            panelControlByMovingTime.Size = new Size(378, 29);
            panelControlByMovingTime.TabIndex = 4;
            panelControlByMovingTime.Visible = false;
            // 
            // valueOrReestrPopupContainerEditFuelByMovingTimeNorm
            // 
            valueOrReestrPopupContainerEditFuelByMovingTimeNorm.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            valueOrReestrPopupContainerEditFuelByMovingTimeNorm.Location = new Point(287, 0);
            valueOrReestrPopupContainerEditFuelByMovingTimeNorm.Name = "valueOrReestrPopupContainerEditFuelByMovingTimeNorm";
            valueOrReestrPopupContainerEditFuelByMovingTimeNorm.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            valueOrReestrPopupContainerEditFuelByMovingTimeNorm.Properties.IsFloat = true;
            valueOrReestrPopupContainerEditFuelByMovingTimeNorm.Properties.MaxValue = 9999999D;
            valueOrReestrPopupContainerEditFuelByMovingTimeNorm.Properties.MinValue = 0D;
            valueOrReestrPopupContainerEditFuelByMovingTimeNorm.Properties.PopupFormSize = new Size(170, 180);
            valueOrReestrPopupContainerEditFuelByMovingTimeNorm.Properties.ShowPopupCloseButton = false;
            valueOrReestrPopupContainerEditFuelByMovingTimeNorm.Size = new Size(85, 20);
            valueOrReestrPopupContainerEditFuelByMovingTimeNorm.TabIndex = 1;
            // 
            // labelControlFuelByMovingTimeNorm
            // 
            labelControlFuelByMovingTimeNorm.Location = new Point(6, 3);
            labelControlFuelByMovingTimeNorm.Name = "labelControlFuelByMovingTimeNorm";
            labelControlFuelByMovingTimeNorm.Size = new Size(133, 13);
            labelControlFuelByMovingTimeNorm.TabIndex = 0;
            labelControlFuelByMovingTimeNorm.Text = "";
            // 
            // panelControlByMotohours
            // 
            panelControlByMotohours.BorderStyle = BorderStyles.NoBorder;
            panelControlByMotohours.Controls.Add(valueOrReestrPopupContainerEditFuelByMHNorm);
            panelControlByMotohours.Controls.Add(labelControlFuelByMHNorm);
            panelControlByMotohours.Dock = DockStyle.Top;
            panelControlByMotohours.Location = new Point(0, 187);
            panelControlByMotohours.Name = "panelControlByMotohours";
            panelControlByMotohours.Size = new Size(378, 28);
            panelControlByMotohours.TabIndex = 3;
            panelControlByMotohours.Visible = false;
            // 
            // valueOrReestrPopupContainerEditFuelByMHNorm
            // 
            valueOrReestrPopupContainerEditFuelByMHNorm.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            valueOrReestrPopupContainerEditFuelByMHNorm.Location = new Point(287, 0);
            valueOrReestrPopupContainerEditFuelByMHNorm.Name = "valueOrReestrPopupContainerEditFuelByMHNorm";
            valueOrReestrPopupContainerEditFuelByMHNorm.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            valueOrReestrPopupContainerEditFuelByMHNorm.Properties.IsFloat = true;
            valueOrReestrPopupContainerEditFuelByMHNorm.Properties.MaxValue = 9999999D;
            valueOrReestrPopupContainerEditFuelByMHNorm.Properties.MinValue = 0D;
            valueOrReestrPopupContainerEditFuelByMHNorm.Properties.PopupFormSize = new Size(170, 180);
            valueOrReestrPopupContainerEditFuelByMHNorm.Properties.ShowPopupCloseButton = false;
            valueOrReestrPopupContainerEditFuelByMHNorm.Size = new Size(85, 20);
            valueOrReestrPopupContainerEditFuelByMHNorm.TabIndex = 1;
            // 
            // labelControlFuelByMHNorm
            // 
            labelControlFuelByMHNorm.Location = new Point(6, 3);
            labelControlFuelByMHNorm.Name = "labelControlFuelByMHNorm";
            labelControlFuelByMHNorm.Size = new Size(133, 13);
            labelControlFuelByMHNorm.TabIndex = 0;
            labelControlFuelByMHNorm.Text = "";
            // 
            // panelControlByDistance
            // 
            panelControlByDistance.BorderStyle = BorderStyles.NoBorder;
            panelControlByDistance.Controls.Add(valueOrReestrPopupContainerEditConsumptionOnParksNorm);
            panelControlByDistance.Controls.Add(valueOrReestrPopupContainerEditWinterNormOfConsumption);
            panelControlByDistance.Controls.Add(valueOrReestrPopupContainerEditSummerNormOfConsumption);
            panelControlByDistance.Controls.Add(checkEditIsParkingParamExist);
            panelControlByDistance.Controls.Add(labelControlWinter);
            panelControlByDistance.Controls.Add(labelControlSummer);
            panelControlByDistance.Controls.Add(labelControlNormOfConsumption);
            panelControlByDistance.Dock = DockStyle.Top;
            panelControlByDistance.Location = new Point(0, 115);
            panelControlByDistance.Name = "panelControlByDistance";
            panelControlByDistance.Size = new Size(378, 72);
            panelControlByDistance.TabIndex = 0;
            panelControlByDistance.Visible = false;
            // 
            // valueOrReestrPopupContainerEditConsumptionOnParksNorm
            // 
            valueOrReestrPopupContainerEditConsumptionOnParksNorm.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            valueOrReestrPopupContainerEditConsumptionOnParksNorm.Enabled = false;
            valueOrReestrPopupContainerEditConsumptionOnParksNorm.Location = new Point(287, 48);
            valueOrReestrPopupContainerEditConsumptionOnParksNorm.Name = "valueOrReestrPopupContainerEditConsumptionOnParksNorm";
            valueOrReestrPopupContainerEditConsumptionOnParksNorm.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            valueOrReestrPopupContainerEditConsumptionOnParksNorm.Properties.IsFloat = true;
            valueOrReestrPopupContainerEditConsumptionOnParksNorm.Properties.MaxValue = 9999999D;
            valueOrReestrPopupContainerEditConsumptionOnParksNorm.Properties.MinValue = 0D;
            valueOrReestrPopupContainerEditConsumptionOnParksNorm.Properties.PopupFormSize = new Size(170, 180);
            valueOrReestrPopupContainerEditConsumptionOnParksNorm.Properties.ShowPopupCloseButton = false;
            valueOrReestrPopupContainerEditConsumptionOnParksNorm.Size = new Size(85, 20);
            valueOrReestrPopupContainerEditConsumptionOnParksNorm.TabIndex = 8;
            // 
            // valueOrReestrPopupContainerEditWinterNormOfConsumption
            // 
            valueOrReestrPopupContainerEditWinterNormOfConsumption.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            valueOrReestrPopupContainerEditWinterNormOfConsumption.Location = new Point(287, 24);
            valueOrReestrPopupContainerEditWinterNormOfConsumption.Name = "valueOrReestrPopupContainerEditWinterNormOfConsumption";
            valueOrReestrPopupContainerEditWinterNormOfConsumption.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            valueOrReestrPopupContainerEditWinterNormOfConsumption.Properties.IsFloat = true;
            valueOrReestrPopupContainerEditWinterNormOfConsumption.Properties.MaxValue = 9999999D;
            valueOrReestrPopupContainerEditWinterNormOfConsumption.Properties.MinValue = 0D;
            valueOrReestrPopupContainerEditWinterNormOfConsumption.Properties.PopupFormSize = new Size(170, 180);
            valueOrReestrPopupContainerEditWinterNormOfConsumption.Properties.ShowPopupCloseButton = false;
            valueOrReestrPopupContainerEditWinterNormOfConsumption.Size = new Size(85, 20);
            valueOrReestrPopupContainerEditWinterNormOfConsumption.TabIndex = 7;
            // 
            // valueOrReestrPopupContainerEditSummerNormOfConsumption
            // 
            valueOrReestrPopupContainerEditSummerNormOfConsumption.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            valueOrReestrPopupContainerEditSummerNormOfConsumption.Location = new Point(287, 0);
            valueOrReestrPopupContainerEditSummerNormOfConsumption.Name = "valueOrReestrPopupContainerEditSummerNormOfConsumption";
            valueOrReestrPopupContainerEditSummerNormOfConsumption.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            valueOrReestrPopupContainerEditSummerNormOfConsumption.Properties.IsFloat = true;
            valueOrReestrPopupContainerEditSummerNormOfConsumption.Properties.MaxValue = 9999999D;
            valueOrReestrPopupContainerEditSummerNormOfConsumption.Properties.MinValue = 0D;
            valueOrReestrPopupContainerEditSummerNormOfConsumption.Properties.PopupFormSize = new Size(170, 180);
            valueOrReestrPopupContainerEditSummerNormOfConsumption.Properties.ShowPopupCloseButton = false;
            valueOrReestrPopupContainerEditSummerNormOfConsumption.Size = new Size(85, 20);
            valueOrReestrPopupContainerEditSummerNormOfConsumption.TabIndex = 6;
            // 
            // checkEditIsParkingParamExist
            // 
            checkEditIsParkingParamExist.Enabled = false;
            checkEditIsParkingParamExist.Location = new Point(6, 48);
            checkEditIsParkingParamExist.Name = "checkEditIsParkingParamExist";
            checkEditIsParkingParamExist.Properties.Caption = "";
            checkEditIsParkingParamExist.Size = new Size(275, 19);
            checkEditIsParkingParamExist.TabIndex = 5;
            checkEditIsParkingParamExist.CheckedChanged += searchEditEngineMotohours_ValueChangedHandler;
            // 
            // labelControlWinter
            // 
            labelControlWinter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelControlWinter.Location = new Point(239, 28);
            labelControlWinter.Name = "labelControlWinter";
            labelControlWinter.Size = new Size(36, 13);
            labelControlWinter.TabIndex = 3;
            labelControlWinter.Text = "";
            // 
            // labelControlSummer
            // 
            labelControlSummer.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelControlSummer.Location = new Point(239, 3);
            labelControlSummer.Name = "labelControlSummer";
            labelControlSummer.Size = new Size(42, 13);
            labelControlSummer.TabIndex = 1;
            labelControlSummer.Text = "";
            // 
            // labelControlNormOfConsumption
            // 
            labelControlNormOfConsumption.Location = new Point(6, 3);
            labelControlNormOfConsumption.Name = "labelControlNormOfConsumption";
            labelControlNormOfConsumption.Size = new Size(170, 13);
            labelControlNormOfConsumption.TabIndex = 0;
            labelControlNormOfConsumption.Text = "";
            // 
            // panelControlByConsumption
            // 
            panelControlByConsumption.BorderStyle = BorderStyles.NoBorder;
            panelControlByConsumption.Controls.Add(searchLookUpEditConsumptionParam);
            panelControlByConsumption.Controls.Add(labelControlConsumptionParam);
            panelControlByConsumption.Dock = DockStyle.Top;
            panelControlByConsumption.Location = new Point(0, 90);
            panelControlByConsumption.Name = "panelControlByConsumption";
            panelControlByConsumption.Size = new Size(378, 25);
            panelControlByConsumption.TabIndex = 0;
            panelControlByConsumption.Visible = false;
            // 
            // searchLookUpEditConsumptionParam
            // 
            searchLookUpEditConsumptionParam.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            searchLookUpEditConsumptionParam.Location = new Point(189, 0);
            searchLookUpEditConsumptionParam.Name = "searchLookUpEditConsumptionParam";
            searchLookUpEditConsumptionParam.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            searchLookUpEditConsumptionParam.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("", "") });
            searchLookUpEditConsumptionParam.Properties.DisplayMember = "";
            searchLookUpEditConsumptionParam.Properties.NullText = "";
            searchLookUpEditConsumptionParam.Properties.ShowFooter = false;
            searchLookUpEditConsumptionParam.Properties.ShowHeader = false;
            searchLookUpEditConsumptionParam.Properties.ValueMember = "";
            searchLookUpEditConsumptionParam.Size = new Size(183, 20);
            searchLookUpEditConsumptionParam.TabIndex = 5;
            // 
            // labelControlConsumptionParam
            // 
            labelControlConsumptionParam.Location = new Point(6, 3);
            labelControlConsumptionParam.Name = "labelControlConsumptionParam";
            labelControlConsumptionParam.Size = new Size(130, 13);
            labelControlConsumptionParam.TabIndex = 4;
            labelControlConsumptionParam.Text = "";
            // 
            // panelControlCommon
            // 
            panelControlCommon.BorderStyle = BorderStyles.NoBorder;
            panelControlCommon.Controls.Add(searchLookUpEditRPM);
            panelControlCommon.Controls.Add(labelControlRPM);
            panelControlCommon.Controls.Add(comboBoxEditFuelConsumptionType);
            panelControlCommon.Controls.Add(labelControlFuelConsumptionType);
            panelControlCommon.Controls.Add(searchEditEngineMotohours);
            panelControlCommon.Controls.Add(labelControlMotohours);
            panelControlCommon.Dock = DockStyle.Top;
            panelControlCommon.Location = new Point(0, 0);
            panelControlCommon.Name = "panelControlCommon";
            panelControlCommon.Size = new Size(378, 90);
            panelControlCommon.TabIndex = 0;
            // 
            // searchLookUpEditRPM
            // 
            searchLookUpEditRPM.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            searchLookUpEditRPM.Location = new Point(189, 36);
            searchLookUpEditRPM.Name = "searchLookUpEditRPM";
            searchLookUpEditRPM.Properties.ActionButtonIndex = 1;
            searchLookUpEditRPM.Properties.AllowNullInput = DefaultBoolean.True;
            searchLookUpEditRPM.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete), new EditorButton(ButtonPredefines.Combo) });
            searchLookUpEditRPM.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("", "") });
            searchLookUpEditRPM.Properties.DisplayMember = "";
            searchLookUpEditRPM.Properties.NullText = "";
            searchLookUpEditRPM.Properties.ShowFooter = false;
            searchLookUpEditRPM.Properties.ShowHeader = false;
            searchLookUpEditRPM.Properties.ValueMember = "";
            searchLookUpEditRPM.Properties.ButtonClick += OnRPMButtonClick;
            searchLookUpEditRPM.Size = new Size(183, 20);
            searchLookUpEditRPM.TabIndex = 3;
            // 
            // labelControlRPM
            // 
            labelControlRPM.Location = new Point(6, 39);
            labelControlRPM.Name = "labelControlRPM";
            labelControlRPM.Size = new Size(96, 13);
            labelControlRPM.TabIndex = 2;
            labelControlRPM.Text = "";
            // 
            // comboBoxEditFuelConsumptionType
            // 
            comboBoxEditFuelConsumptionType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxEditFuelConsumptionType.Location = new Point(189, 62);
            comboBoxEditFuelConsumptionType.Name = "comboBoxEditFuelConsumptionType";
            comboBoxEditFuelConsumptionType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            comboBoxEditFuelConsumptionType.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("", "") });
            comboBoxEditFuelConsumptionType.Properties.DisplayMember = "";
            comboBoxEditFuelConsumptionType.Properties.DropDownRows = 5;
            comboBoxEditFuelConsumptionType.Properties.NullText = "";
            comboBoxEditFuelConsumptionType.Properties.ShowFooter = false;
            comboBoxEditFuelConsumptionType.Properties.ShowHeader = false;
            comboBoxEditFuelConsumptionType.Properties.ShowLines = false;
            comboBoxEditFuelConsumptionType.Properties.ValueMember = "";
            comboBoxEditFuelConsumptionType.Size = new Size(183, 20);
            comboBoxEditFuelConsumptionType.TabIndex = 3;
            comboBoxEditFuelConsumptionType.EditValueChanged += FuelTypeChangedHandler;
            // 
            // labelControlFuelConsumptionType
            // 
            labelControlFuelConsumptionType.Location = new Point(6, 65);
            labelControlFuelConsumptionType.Name = "labelControlFuelConsumptionType";
            labelControlFuelConsumptionType.Size = new Size(153, 13);
            labelControlFuelConsumptionType.TabIndex = 2;
            labelControlFuelConsumptionType.Text = "";
            // 
            // searchEditEngineMotohours
            // 
            searchEditEngineMotohours.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            searchEditEngineMotohours.Location = new Point(189, 10);
            searchEditEngineMotohours.Name = "searchEditEngineMotohours";
            searchEditEngineMotohours.Properties.ActionButtonIndex = 1;
            searchEditEngineMotohours.Properties.AllowNullInput = DefaultBoolean.True;
            searchEditEngineMotohours.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete), new EditorButton(ButtonPredefines.Combo) });
            searchEditEngineMotohours.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("", "") });
            searchEditEngineMotohours.Properties.DisplayMember = "";
            searchEditEngineMotohours.Properties.NullText = "";
            searchEditEngineMotohours.Properties.ShowFooter = false;
            searchEditEngineMotohours.Properties.ShowHeader = false;
            searchEditEngineMotohours.Properties.ValueMember = "";
            searchEditEngineMotohours.Properties.ButtonClick += MotorsEditButtonClick;
            searchEditEngineMotohours.Size = new Size(183, 20);
            searchEditEngineMotohours.TabIndex = 1;
            searchEditEngineMotohours.EditValueChanged += searchEditEngineMotohours_ValueChangedHandler;
            // 
            // labelControlMotohours
            // 
            labelControlMotohours.Location = new Point(6, 13);
            labelControlMotohours.Name = "labelControlMotohours";
            labelControlMotohours.Size = new Size(104, 13);
            labelControlMotohours.TabIndex = 0;
            labelControlMotohours.Text = "";
            // 
            // EnginesUC
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "EnginesUC";
            Size = new Size(482, 459);
            Load += OnLoad;
            ((ISupportInitialize)panelLeft).EndInit();
            ((ISupportInitialize)panelBaseParam).EndInit();
            panelBaseParam.ResumeLayout(false);
            ((ISupportInitialize)panelMain).EndInit();
            ((ISupportInitialize)ContainerEditParam.Properties).EndInit();
            ((ISupportInitialize)panelControlEngine).EndInit();
            panelControlEngine.ResumeLayout(false);
            ((ISupportInitialize)panelControlByTanks).EndInit();
            panelControlByTanks.ResumeLayout(false);
            panelControlByTanks.PerformLayout();
            ((ISupportInitialize)checkEditSubtractVolume.Properties).EndInit();
            ((ISupportInitialize)checkedComboBoxEditTanks.Properties).EndInit();
            ((ISupportInitialize)panelControlByMovingTime).EndInit();
            panelControlByMovingTime.ResumeLayout(false);
            panelControlByMovingTime.PerformLayout();
            ((ISupportInitialize)valueOrReestrPopupContainerEditFuelByMovingTimeNorm.Properties).EndInit();
            ((ISupportInitialize)panelControlByMotohours).EndInit();
            panelControlByMotohours.ResumeLayout(false);
            panelControlByMotohours.PerformLayout();
            ((ISupportInitialize)valueOrReestrPopupContainerEditFuelByMHNorm.Properties).EndInit();
            ((ISupportInitialize)panelControlByDistance).EndInit();
            panelControlByDistance.ResumeLayout(false);
            panelControlByDistance.PerformLayout();
            ((ISupportInitialize)valueOrReestrPopupContainerEditConsumptionOnParksNorm.Properties).EndInit();
            ((ISupportInitialize)valueOrReestrPopupContainerEditWinterNormOfConsumption.Properties).EndInit();
            ((ISupportInitialize)valueOrReestrPopupContainerEditSummerNormOfConsumption.Properties).EndInit();
            ((ISupportInitialize)checkEditIsParkingParamExist.Properties).EndInit();
            ((ISupportInitialize)panelControlByConsumption).EndInit();
            panelControlByConsumption.ResumeLayout(false);
            panelControlByConsumption.PerformLayout();
            ((ISupportInitialize)searchLookUpEditConsumptionParam.Properties).EndInit();
            ((ISupportInitialize)panelControlCommon).EndInit();
            panelControlCommon.ResumeLayout(false);
            panelControlCommon.PerformLayout();
            ((ISupportInitialize)searchLookUpEditRPM.Properties).EndInit();
            ((ISupportInitialize)comboBoxEditFuelConsumptionType.Properties).EndInit();
            ((ISupportInitialize)searchEditEngineMotohours.Properties).EndInit();
            ResumeLayout(false);
        }
        #endregion

    }
}
