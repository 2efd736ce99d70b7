/*
 * A DevExpress user control edits an engine's fuel settings: the motohours counter, the rotation
 * sensor, the fuel consumption method with its norms, the fuel tanks and whether drained volume is
 * subtracted. The parameterised constructor fills the lookups from the parameter list.
 * RestoreSettings copies an EngineSettings into the editors, and GetSettings reads the editors
 * back into a fresh EngineSettings. Selected sensors are held in the lookups as GUIDs. Both
 * methods look them up again in freshly fetched data sources to switch between a base-parameter
 * field and a parameter GUID. The consumption method lookup decides which one of five option
 * panels is visible.
 */
using System;
using System.Collections.Generic;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using ButtonPressedEventArgs = DevExpress.XtraEditors.Controls.ButtonPressedEventArgs;
using AGInterfaces;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerExpressions;
using CheckedListBoxItem = DevExpress.XtraEditors.Controls.CheckedListBoxItem;
using CheckState = System.Windows.Forms.CheckState;
using Control = System.Windows.Forms.Control;
using DefaultBoolean = DevExpress.Utils.DefaultBoolean;
using EditorButton = DevExpress.XtraEditors.Controls.EditorButton;
using EventArgs = System.EventArgs;
using LookUpColumnInfo = DevExpress.XtraEditors.Controls.LookUpColumnInfo;
using ValueType = System.ValueType;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// Uses designerParams, baseShellProvider and CurrGuid from BasicItemUC to build every sensor
    /// data source, both at construction and on each later lookup.
    /// </summary>
    public class EnginesUC : BasicItemUC
    {

        #region Поля

        /// <summary>
        /// Holds the five display/value pairs bound to lookUpConsumptionType, whose DisplayMember
        /// is "Display" and ValueMember is "Value", so its EditValue is a FuelConsumptionType.
        /// </summary>
        private readonly List<FuelConsumptionTypeItem> fuelConsumptionTypes = new List<FuelConsumptionTypeItem>();

        /// <summary>
        /// Список всех логических сенсоров внешних топливных баков.
        /// </summary>
        private readonly List<DesignerParamExpression> externalTankSensors;

        /// <summary>
        /// Список всех логических сенсоров внутренних топливных баков.
        /// </summary>
        private readonly List<DesignerParamExpression> tankSensors;

        #endregion

        /// <summary>
        /// Only builds the controls; tankSensors and externalTankSensors stay null and no lookup
        /// gets a data source on this path.
        /// </summary>
        public EnginesUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Создает экземпляр нормативной задачи "Топливо двигателей".
        /// </summary>
        /// <param name="_baseShellProvider">Базовый шелл программы.</param>
        /// <param name="_CurrGuid">Идентификатор текущего объекта-владельца нормативной задачи.</param>
        /// <param name="ParamsList">Список всех параметров в текущей области видимости.</param>
        /// <param name="_currParam">Текущий параметр.</param>
        public EnginesUC(AGInterfaces.UI.IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid,
            List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            // Must run first because it creates every control the rest of the constructor
            // configures and attaches the change handlers.
            InitializeComponent();

            // Обновляем список типов расчета топлива.
            fuelConsumptionTypes.Add(new FuelConsumptionTypeItem(LabelTexts.str_ByConsumption,
                FuelConsumptionType.ByConsumptionSensor));
            fuelConsumptionTypes.Add(new FuelConsumptionTypeItem(LabelTexts.str_ByDistanceAndMotohours,
                FuelConsumptionType.ByDistanceAndMotohours));
            fuelConsumptionTypes.Add(new FuelConsumptionTypeItem(LabelTexts.str_ByMotohours,
                FuelConsumptionType.ByMotohours));
            fuelConsumptionTypes.Add(new FuelConsumptionTypeItem(LabelTexts.str_ByMovingTime,
                FuelConsumptionType.ByMovingTime));
            fuelConsumptionTypes.Add(new FuelConsumptionTypeItem(LabelTexts.str_ByTanks,
                FuelConsumptionType.ByFuelTankVolume));

            // The list is bound before EditValue is set, so the default value can be matched to a
            // row.
            lookUpConsumptionType.Properties.DataSource = fuelConsumptionTypes;
            // ByConsumptionSensor is the starting method, so the consumption sensor panel is the
            // one the panel switch shows until RestoreSettings assigns another.
            lookUpConsumptionType.EditValue = FuelConsumptionType.ByConsumptionSensor;

            // Счетчики моточасов.
            var mh_sensors = Extenders.GetEngineMotohoursDS(ParamsList,
                baseShellProvider, CurrGuid);
            lookUpMotohours.Properties.DataSource = mh_sensors;
            // Shrinks the drop-down to the item count for short lists, e.g. 3 counters give 3
            // rows; with 7 or more the control's own row setting is kept, and with none it becomes
            // 0.
            if (mh_sensors.Count < 7)
                lookUpMotohours.Properties.DropDownRows = mh_sensors.Count;

            // Датчики оборотов двигателя
            var rotationDS = Extenders.GetEngineRotationDS(ParamsList,
                baseShellProvider, CurrGuid);

            lookUpRotations.Properties.DataSource = rotationDS;
            if (rotationDS.Count < 7)
                lookUpRotations.Properties.DropDownRows = rotationDS.Count;

            // список логических датчиков внутренних баков
            tankSensors = DesignerParamListExtenders.GetExpressionListByType(ParamsList,
                ParamGroupType.LogicSensor);
            // ValueMember is "ParamGuid", so each item's Value read in GetSettings is the tank
            // sensor's GUID.
            checkedComboFuelTanks.Properties.DataSource = tankSensors;
            if (tankSensors.Count < 7)
                checkedComboFuelTanks.Properties.DropDownRows = tankSensors.Count + 1;

            // список логических датчиков внешних баков
            externalTankSensors = DesignerParamListExtenders.GetExpressionListByType(ParamsList,
                ParamGroupType.ExternalTankLogicSensor);
            // Only ExternalTankLogicSensor parameters are offered as the consumption sensor, while
            // the tanks combo offers plain LogicSensor parameters.
            lookUpConsumptionSensor.Properties.DataSource = externalTankSensors;
            if (externalTankSensors.Count < 7)
                lookUpConsumptionSensor.Properties.DropDownRows = externalTankSensors.Count;
        }

        #region Обработчики событий

        private void EnginesUC_Load(object sender, EventArgs e)
        {
            // Both base panels are hidden on load, leaving only this control's own container in
            // view.
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
        }

        /// <summary>
        /// Получает состояние объекта данного класса.
        /// </summary>
        /// <returns>Состояние объекта данного подкласса.</returns>
        public override BasicSettings GetSettings()
        {
            // A new object is built on each call, so any field not assigned below keeps the
            // EngineSettings default.
            var engineSettings = new EngineSettings();

            #region Счетчики моточасов
            // A null value means nothing was chosen or the delete button cleared it; the motohours
            // fields are then left at their defaults.
            if (lookUpMotohours.EditValue != null)
            {
                // Ищем выбранный элемент.
                var engine =
                    Extenders.GetEngineMotohoursDS(designerParams, baseShellProvider, CurrGuid)
                        .OfType<DesignerParamExpression>()
                        .FirstOrDefault(
                            v => v.ParamGuid == (Guid) lookUpMotohours.EditValue);

                // The data source is fetched again and matched on ParamGuid, the lookup's
                // ValueMember; if the chosen GUID is no longer among the sensors, nothing is
                // stored.
                if (engine != null)
                {
                    engineSettings.MotohoursIsBaseParam = engine.paramType;

                    // Base parameters are stored by ParamField and others by ParamGuid, while
                    // paramType is saved so RestoreSettings knows which key to search by.
                    if (engine.paramType == ParamType.BaseParam)
                        engineSettings.MotohoursSensorBaseParam = engine.ParamField;
                    else
                        engineSettings.MotohoursSensorParamGuid = engine.ParamGuid;
                }
            }
            #endregion

            #region Датчик оборотов двигателя
            if (lookUpRotations.EditValue != null)
            {
                // Ищем выбранный элемент.
                var rdp =
                    Extenders.GetEngineRotationDS(designerParams, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>()
                        .FirstOrDefault(
                            v => v.ParamGuid == (Guid) lookUpRotations.EditValue);

                // Same lookup-and-split as the motohours block, stored in the Rotations fields.
                if (rdp != null)
                {
                    engineSettings.RotationsIsBaseParam = rdp.paramType;

                    if (rdp.paramType == ParamType.BaseParam)
                        engineSettings.RotationsBaseParam = rdp.ParamField;
                    else
                        engineSettings.RotationsParamGuid = rdp.ParamGuid;
                }
            }
            #endregion


            // If the method lookup is empty, the EngineSettings default method is kept.
            if (lookUpConsumptionType.EditValue != null)
                engineSettings.FuelConsumptionType = (FuelConsumptionType) lookUpConsumptionType.EditValue;
            // Guid.Empty marks "no consumption sensor chosen".
            engineSettings.ConsumptionParamGuid = lookUpConsumptionSensor.EditValue != null
                ? (Guid) lookUpConsumptionSensor.EditValue
                : Guid.Empty;
            // The checkbox state and all five norms are stored whatever method is selected, so
            // values in hidden panels are saved as well.
            engineSettings.ConsumptionOnParks = checkConsumptionOnParks.Checked;
            engineSettings.ConsumptionOnParksNormVoRP = (ValueOrReestrParam)popupConsumptionOnParksNorm.EditValue;
            engineSettings.FuelByMovingTimeNormVoRP = (ValueOrReestrParam)popupMovingTimeNorm.EditValue;
            engineSettings.FuelByMHNormVoRP = (ValueOrReestrParam)popupMotohoursNorm.EditValue;
            engineSettings.WinterNormOfConsumptionVoRP = (ValueOrReestrParam)popupWinterNorm.EditValue;
            engineSettings.SummerNormOfConsumptionVoRP = (ValueOrReestrParam)popupSummerNorm.EditValue;

            // Формируем список топливных баков
            foreach (CheckedListBoxItem item in checkedComboFuelTanks.Properties.Items)
            {
                // Only fully checked items count; unchecked or indeterminate ones are skipped.
                if (item.CheckState == CheckState.Checked)
                {
                    // Each checked GUID is kept only if it is still one of the tank sensors, e.g.
                    // two checked items of which one is unknown give one entry.
                    var fuelTank = tankSensors.FirstOrDefault(v => v.ParamGuid == (Guid) item.Value);
                    if (fuelTank != null)
                        engineSettings.TanksList.Add(fuelTank.ParamGuid);
                }
            }
            engineSettings.SubtractFuelDownVolume = checkSubtractFuelDownVolume.Checked;
            return engineSettings;
        }

        /// <summary>
        /// Восстанавливает состояние объекта наследуемого класса
        /// по заданному состоянию.
        /// </summary>
        /// <param name="settings">Состояние объекта.</param>
        public override void RestoreSettings(BasicSettings settings)
        {
            #region Настройки по умолчанию

            // The norm popups get the shell, the owner GUID and PropType.NormRelated with default
            // 1 before the type check, so they are set up even when no EngineSettings is passed.
            popupSummerNorm.setAGParams(baseShellProvider, CurrGuid, PropType.NormRelated);
            popupSummerNorm.setDefaultValue(1);
            popupWinterNorm.setAGParams(baseShellProvider, CurrGuid, PropType.NormRelated);
            popupWinterNorm.setDefaultValue(1);
            popupConsumptionOnParksNorm.setAGParams(baseShellProvider, CurrGuid, PropType.NormRelated);
            popupConsumptionOnParksNorm.setDefaultValue(1);
            popupMotohoursNorm.setAGParams(baseShellProvider, CurrGuid, PropType.NormRelated);
            popupMotohoursNorm.setDefaultValue(1);
            popupMovingTimeNorm.setAGParams(baseShellProvider, CurrGuid, PropType.NormRelated);
            popupMovingTimeNorm.setDefaultValue(1);

            #endregion

            // The as cast yields null for null or for another settings type; the method then
            // returns with only the defaults applied.
            var norms = settings as EngineSettings;
            if (norms == null) return;

            #region Заполнение со входных параметров

            // Устанавливаем выбранные счетчики моточасов
            if (norms.MotohoursIsBaseParam == ParamType.BaseParam)
            {
                // For a base parameter the counter is found by ParamField, the key GetSettings
                // saved for that case.
                var mh_sensors =
                    Extenders.GetEngineMotohoursDS(designerParams, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>()
                        .FirstOrDefault(v => v.ParamField == norms.MotohoursSensorBaseParam);
                // If no sensor matches, the lookup keeps whatever value it had.
                if (mh_sensors != null)
                    lookUpMotohours.EditValue = mh_sensors.ParamGuid;
            }
            else
            {
                // Otherwise the counter is found by its saved GUID.
                var mh_sensors =
                    Extenders.GetEngineMotohoursDS(designerParams, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>()
                        .FirstOrDefault(v => v.ParamGuid == norms.MotohoursSensorParamGuid);
                if (mh_sensors != null)
                    lookUpMotohours.EditValue = mh_sensors.ParamGuid;
            }

            // Устанавливаем датчики оборотов двигателя
            if (norms.RotationsIsBaseParam == ParamType.BaseParam)
            {
                // Rotation sensors are restored by the same ParamField or GUID rule as the
                // counters.
                var rdSensors =
                    Extenders.GetEngineRotationDS(designerParams, baseShellProvider, CurrGuid)
                        .OfType<DesignerParamExpression>()
                        .FirstOrDefault(v => v.ParamField == norms.RotationsBaseParam);
                if (rdSensors != null)
                    lookUpRotations.EditValue = rdSensors.ParamGuid;
            }
            else
            {
                var rdSensors =
                    Extenders.GetEngineRotationDS(designerParams, baseShellProvider, CurrGuid)
                        .OfType<DesignerParamExpression>()
                        .FirstOrDefault(v => v.ParamGuid == norms.RotationsParamGuid);
                if (rdSensors != null)
                    lookUpRotations.EditValue = rdSensors.ParamGuid;
            }

            // The restored method must be non-null here, because the panel switch unboxes
            // EditValue.
            lookUpConsumptionType.EditValue = norms.FuelConsumptionType;
            // Called directly so the panel visibility follows the restored method, whether or not
            // the assignment raised EditValueChanged.
            lookUpConsumptionType_EditValueChanged(null, null);

            // Устанавливаем выбранный логсенсор топливного бака.
            lookUpConsumptionSensor.EditValue = norms.ConsumptionParamGuid;
            popupSummerNorm.EditValue = norms.SummerNormOfConsumptionVoRP;
            popupSummerNorm.Refresh();
            popupWinterNorm.EditValue = norms.WinterNormOfConsumptionVoRP;
            popupWinterNorm.Refresh();
            // The motohours lookup is already restored, and the checkbox's enabled state depends
            // on it, so this order matters.
            checkConsumptionOnParks.Checked = norms.ConsumptionOnParks;
            // Recomputes the enabled state of the checkbox and the parks norm from the restored
            // values.
            UpdateConsumptionOnParks(null, null);
            popupConsumptionOnParksNorm.EditValue = norms.ConsumptionOnParksNormVoRP;
            popupConsumptionOnParksNorm.Refresh();
            popupMotohoursNorm.EditValue = norms.FuelByMHNormVoRP;
            popupMotohoursNorm.Refresh();
            popupMovingTimeNorm.EditValue = norms.FuelByMovingTimeNormVoRP;
            popupMovingTimeNorm.Refresh();

            // Добавляем список выбранных логсенсоров внутренних баков.
            var Result_TanksList = "";
            // Builds a string of each known tank GUID followed by ';', e.g. two tanks give "a;b;";
            // GUIDs missing from tankSensors are dropped.
            foreach (var Guid in norms.TanksList)
            {
                var tnk =
                    tankSensors.FirstOrDefault(
                        v => v.ParamGuid == Guid);
                if (tnk != null)
                    Result_TanksList += tnk.ParamGuid + ";";
            }
            // The joined GUID string sets which tank items are checked.
            checkedComboFuelTanks.SetEditValue(Result_TanksList);

            checkSubtractFuelDownVolume.Checked = norms.SubtractFuelDownVolume;
            #endregion
        }

        /// <summary>
        /// Hides all five panels and then shows the one for the chosen method, so exactly one is
        /// visible; a value outside the five cases leaves all of them hidden.
        /// </summary>
        private void lookUpConsumptionType_EditValueChanged(object sender, EventArgs e)
        {
            // Resetting every panel first keeps a panel from an earlier method from staying
            // visible.
            panelConsumptionSensor.Visible = false;
            panelConsumptionOnParks.Visible = false;
            panelMotohours.Visible = false;
            panelMovingTime.Visible = false;
            panelFuelTanks.Visible = false;

            switch ((FuelConsumptionType) lookUpConsumptionType.EditValue)
            {
                case FuelConsumptionType.ByConsumptionSensor:
                    panelConsumptionSensor.Visible = true;
                    break;
                case FuelConsumptionType.ByDistanceAndMotohours:
                    panelConsumptionOnParks.Visible = true;
                    break;
                case FuelConsumptionType.ByMotohours:
                    panelMotohours.Visible = true;
                    break;
                case FuelConsumptionType.ByMovingTime:
                    panelMovingTime.Visible = true;
                    break;
                case FuelConsumptionType.ByFuelTankVolume:
                    panelFuelTanks.Visible = true;
                    break;
            }
        }

        private void lookUpMotohours_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Buttons[0] is the Delete button added first in InitializeComponent, while
            // ActionButtonIndex 1 keeps the combo as the action button. Clearing the value also
            // raises EditValueChanged, which reruns UpdateConsumptionOnParks.
            if (e.Button == lookUpMotohours.Properties.Buttons[0])
                lookUpMotohours.EditValue = null;
        }

        /// <summary>
        /// Runs on both lookUpMotohours.EditValueChanged and
        /// checkConsumptionOnParks.CheckedChanged. The checkbox is enabled only if the selected
        /// counter GUID is in the current data source.
        /// </summary>
        private void UpdateConsumptionOnParks(object sender, EventArgs e)
        {
            if (lookUpMotohours.EditValue != null)
            {
                checkConsumptionOnParks.Enabled = Extenders.GetEngineMotohoursDS(designerParams, baseShellProvider, CurrGuid).OfType
                    <DesignerParamExpression>()
                    .FirstOrDefault(v => v.ParamGuid == (Guid) lookUpMotohours.EditValue) != null;
            }
            else
                checkConsumptionOnParks.Enabled = false;
            // The parks norm is editable only when the checkbox is both checked and enabled, e.g.
            // a checked but disabled box still locks the norm.
            popupConsumptionOnParksNorm.Enabled = checkConsumptionOnParks.Checked && checkConsumptionOnParks.Enabled;
        }

        private void lookUpRotations_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Clears the rotation sensor. Unlike the motohours lookup, this lookup has no
            // EditValueChanged handler, so nothing else reacts.
            if (e.Button == lookUpRotations.Properties.Buttons[0])
                lookUpRotations.EditValue = null;
        }

        #endregion

        /// <summary>
        /// Освобождает ресурсы.
        /// </summary>
        /// <param name="disposing">True, если ресурсы нужно освободить.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only for an explicit dispose, then lets the base
            // release its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Инициализация компонентов.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelContainer = new PanelControl();
            this.panelFuelTanks = new PanelControl();
            this.checkSubtractFuelDownVolume = new CheckEdit();
            this.labelSubtractTanks = new LabelControl();
            this.labelFuelTanks = new LabelControl();
            this.checkedComboFuelTanks = new CheckedComboBoxEdit();
            this.panelMovingTime = new PanelControl();
            this.popupMovingTimeNorm = new ValueOrReestrPopupContainer();
            this.labelMovingTimeNorm = new LabelControl();
            this.panelMotohours = new PanelControl();
            this.popupMotohoursNorm = new ValueOrReestrPopupContainer();
            this.labelMotohoursNorm = new LabelControl();
            this.panelConsumptionOnParks = new PanelControl();
            this.popupConsumptionOnParksNorm = new ValueOrReestrPopupContainer();
            this.popupWinterNorm = new ValueOrReestrPopupContainer();
            this.popupSummerNorm = new ValueOrReestrPopupContainer();
            this.checkConsumptionOnParks = new CheckEdit();
            this.labelLitresPerHour = new LabelControl();
            this.labelLitresPerKm = new LabelControl();
            this.labelNorms = new LabelControl();
            this.panelConsumptionSensor = new PanelControl();
            this.lookUpConsumptionSensor = new LookUpEdit();
            this.labelConsumptionSensor = new LabelControl();
            this.panelSensors = new PanelControl();
            this.lookUpRotations = new LookUpEdit();
            this.labelRotations = new LabelControl();
            this.lookUpConsumptionType = new LookUpEdit();
            this.labelConsumptionType = new LabelControl();
            this.lookUpMotohours = new LookUpEdit();
            this.labelMotohours = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelContainer)).BeginInit();
            this.panelContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelFuelTanks)).BeginInit();
            this.panelFuelTanks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkSubtractFuelDownVolume.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboFuelTanks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMovingTime)).BeginInit();
            this.panelMovingTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMovingTimeNorm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMotohours)).BeginInit();
            this.panelMotohours.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMotohoursNorm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelConsumptionOnParks)).BeginInit();
            this.panelConsumptionOnParks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupConsumptionOnParksNorm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupWinterNorm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupSummerNorm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkConsumptionOnParks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelConsumptionSensor)).BeginInit();
            this.panelConsumptionSensor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpConsumptionSensor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSensors)).BeginInit();
            this.panelSensors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpRotations.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpConsumptionType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpMotohours.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Size = new System.Drawing.Size(50, 438);
            this.panelLeft.Visible = false;
            // 
            // panelBaseParam
            // 
            this.panelBaseParam.Controls.Add(this.panelContainer);
            this.panelBaseParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBaseParam.Location = new System.Drawing.Point(50, 0);
            this.panelBaseParam.Size = new System.Drawing.Size(378, 438);
            this.panelBaseParam.Controls.SetChildIndex(this.ContainerEditParam, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.panelContainer, 0);
            // 
            // panelMain
            // 
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelMain.Location = new System.Drawing.Point(428, 0);
            this.panelMain.Size = new System.Drawing.Size(0, 438);
            this.panelMain.Visible = false;
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.Size = new System.Drawing.Size(0, 20);
            this.ContainerEditParam.Visible = false;
            // 
            // groupControl1
            // 
            this.panelContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelContainer.Controls.Add(this.panelFuelTanks);
            this.panelContainer.Controls.Add(this.panelMovingTime);
            this.panelContainer.Controls.Add(this.panelMotohours);
            this.panelContainer.Controls.Add(this.panelConsumptionOnParks);
            this.panelContainer.Controls.Add(this.panelConsumptionSensor);
            this.panelContainer.Controls.Add(this.panelSensors);
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainer.Location = new System.Drawing.Point(0, 0);
            this.panelContainer.Name = "groupControl1";
            this.panelContainer.Size = new System.Drawing.Size(378, 438);
            this.panelContainer.TabIndex = 11;
            // 
            // panelFuelTanks
            // 
            this.panelFuelTanks.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelFuelTanks.Controls.Add(this.checkSubtractFuelDownVolume);
            this.panelFuelTanks.Controls.Add(this.labelSubtractTanks);
            this.panelFuelTanks.Controls.Add(this.labelFuelTanks);
            this.panelFuelTanks.Controls.Add(this.checkedComboFuelTanks);
            this.panelFuelTanks.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFuelTanks.Location = new System.Drawing.Point(0, 244);
            this.panelFuelTanks.Name = "panelFuelTanks";
            this.panelFuelTanks.Size = new System.Drawing.Size(378, 105);
            this.panelFuelTanks.TabIndex = 5;
            this.panelFuelTanks.Visible = false;
            // 
            // checkSubtractFuelDownVolume
            // 
            this.checkSubtractFuelDownVolume.Location = new System.Drawing.Point(6, 48);
            this.checkSubtractFuelDownVolume.Name = "checkSubtractFuelDownVolume";
            this.checkSubtractFuelDownVolume.Properties.Caption = "Вычитать объем слива топлива";
            this.checkSubtractFuelDownVolume.Size = new System.Drawing.Size(366, 19);
            this.checkSubtractFuelDownVolume.TabIndex = 2;
            // 
            // labelControl5
            // 
            this.labelSubtractTanks.Location = new System.Drawing.Point(6, 82);
            this.labelSubtractTanks.Name = "labelControl5";
            this.labelSubtractTanks.Size = new System.Drawing.Size(255, 13);
            this.labelSubtractTanks.TabIndex = 3;
            this.labelSubtractTanks.Text = "Датчики топлива для вычитания из расхода при заправке";
            // 
            // labelFuelTanks
            // 
            this.labelFuelTanks.Location = new System.Drawing.Point(6, 3);
            this.labelFuelTanks.Name = "labelFuelTanks";
            this.labelFuelTanks.Size = new System.Drawing.Size(137, 13);
            this.labelFuelTanks.TabIndex = 0;
            this.labelFuelTanks.Text = "Топливные баки:";
            // 
            // checkedComboBoxEdit1
            // 
            this.checkedComboFuelTanks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkedComboFuelTanks.Location = new System.Drawing.Point(6, 22);
            this.checkedComboFuelTanks.Name = "checkedComboBoxEdit1";
            this.checkedComboFuelTanks.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.checkedComboFuelTanks.Properties.DisplayMember = "ParamName";
            this.checkedComboFuelTanks.Properties.ValueMember = "ParamGuid";
            this.checkedComboFuelTanks.Size = new System.Drawing.Size(366, 20);
            this.checkedComboFuelTanks.TabIndex = 1;
            // 
            // groupControl3
            // 
            this.panelMovingTime.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMovingTime.Controls.Add(this.popupMovingTimeNorm);
            this.panelMovingTime.Controls.Add(this.labelMovingTimeNorm);
            this.panelMovingTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMovingTime.Location = new System.Drawing.Point(0, 215);
            this.panelMovingTime.Name = "groupControl3";
            this.panelMovingTime.Size = new System.Drawing.Size(378, 29);
            this.panelMovingTime.TabIndex = 4;
            this.panelMovingTime.Visible = false;
            // 
            // popupMovingTimeNorm
            // 
            this.popupMovingTimeNorm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.popupMovingTimeNorm.Location = new System.Drawing.Point(287, 0);
            this.popupMovingTimeNorm.Name = "popupMovingTimeNorm";
            this.popupMovingTimeNorm.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.popupMovingTimeNorm.Properties.IsFloat = true;
            this.popupMovingTimeNorm.Properties.MaxValue = 9999999D;
            this.popupMovingTimeNorm.Properties.MinValue = 0D;
            this.popupMovingTimeNorm.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.popupMovingTimeNorm.Properties.ShowPopupCloseButton = false;
            this.popupMovingTimeNorm.Size = new System.Drawing.Size(85, 20);
            this.popupMovingTimeNorm.TabIndex = 1;
            // 
            // labelMovingTimeNorm
            // 
            this.labelMovingTimeNorm.Location = new System.Drawing.Point(6, 3);
            this.labelMovingTimeNorm.Name = "labelMovingTimeNorm";
            this.labelMovingTimeNorm.Size = new System.Drawing.Size(133, 13);
            this.labelMovingTimeNorm.TabIndex = 0;
            this.labelMovingTimeNorm.Text = "Норма расхода, литр/час";
            // 
            // panelMotohours
            // 
            this.panelMotohours.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMotohours.Controls.Add(this.popupMotohoursNorm);
            this.panelMotohours.Controls.Add(this.labelMotohoursNorm);
            this.panelMotohours.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMotohours.Location = new System.Drawing.Point(0, 187);
            this.panelMotohours.Name = "panelMotohours";
            this.panelMotohours.Size = new System.Drawing.Size(378, 28);
            this.panelMotohours.TabIndex = 3;
            this.panelMotohours.Visible = false;
            // 
            // popupMotohoursNorm
            // 
            this.popupMotohoursNorm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.popupMotohoursNorm.Location = new System.Drawing.Point(287, 0);
            this.popupMotohoursNorm.Name = "popupMotohoursNorm";
            this.popupMotohoursNorm.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.popupMotohoursNorm.Properties.IsFloat = true;
            this.popupMotohoursNorm.Properties.MaxValue = 9999999D;
            this.popupMotohoursNorm.Properties.MinValue = 0D;
            this.popupMotohoursNorm.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.popupMotohoursNorm.Properties.ShowPopupCloseButton = false;
            this.popupMotohoursNorm.Size = new System.Drawing.Size(85, 20);
            this.popupMotohoursNorm.TabIndex = 1;
            // 
            // labelMotohoursNorm
            // 
            this.labelMotohoursNorm.Location = new System.Drawing.Point(6, 3);
            this.labelMotohoursNorm.Name = "labelMotohoursNorm";
            this.labelMotohoursNorm.Size = new System.Drawing.Size(133, 13);
            this.labelMotohoursNorm.TabIndex = 0;
            this.labelMotohoursNorm.Text = "Норма расхода, литр/час";
            // 
            // panelSetConsumptionOnParks
            // 
            this.panelConsumptionOnParks.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelConsumptionOnParks.Controls.Add(this.popupConsumptionOnParksNorm);
            this.panelConsumptionOnParks.Controls.Add(this.popupWinterNorm);
            this.panelConsumptionOnParks.Controls.Add(this.popupSummerNorm);
            this.panelConsumptionOnParks.Controls.Add(this.checkConsumptionOnParks);
            this.panelConsumptionOnParks.Controls.Add(this.labelLitresPerHour);
            this.panelConsumptionOnParks.Controls.Add(this.labelLitresPerKm);
            this.panelConsumptionOnParks.Controls.Add(this.labelNorms);
            this.panelConsumptionOnParks.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelConsumptionOnParks.Location = new System.Drawing.Point(0, 115);
            this.panelConsumptionOnParks.Name = "panelSetConsumptionOnParks";
            this.panelConsumptionOnParks.Size = new System.Drawing.Size(378, 72);
            this.panelConsumptionOnParks.TabIndex = 0;
            this.panelConsumptionOnParks.Visible = false;
            // 
            // popupConsumptionOnParksNorm
            // 
            this.popupConsumptionOnParksNorm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.popupConsumptionOnParksNorm.Enabled = false;
            this.popupConsumptionOnParksNorm.Location = new System.Drawing.Point(287, 48);
            this.popupConsumptionOnParksNorm.Name = "popupConsumptionOnParksNorm";
            this.popupConsumptionOnParksNorm.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.popupConsumptionOnParksNorm.Properties.IsFloat = true;
            this.popupConsumptionOnParksNorm.Properties.MaxValue = 9999999D;
            this.popupConsumptionOnParksNorm.Properties.MinValue = 0D;
            this.popupConsumptionOnParksNorm.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.popupConsumptionOnParksNorm.Properties.ShowPopupCloseButton = false;
            this.popupConsumptionOnParksNorm.Size = new System.Drawing.Size(85, 20);
            this.popupConsumptionOnParksNorm.TabIndex = 8;
            // 
            // popupWinterNorm
            // 
            this.popupWinterNorm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.popupWinterNorm.Location = new System.Drawing.Point(287, 24);
            this.popupWinterNorm.Name = "popupWinterNorm";
            this.popupWinterNorm.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.popupWinterNorm.Properties.IsFloat = true;
            this.popupWinterNorm.Properties.MaxValue = 9999999D;
            this.popupWinterNorm.Properties.MinValue = 0D;
            this.popupWinterNorm.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.popupWinterNorm.Properties.ShowPopupCloseButton = false;
            this.popupWinterNorm.Size = new System.Drawing.Size(85, 20);
            this.popupWinterNorm.TabIndex = 7;
            // 
            // popupSummerNorm
            // 
            this.popupSummerNorm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.popupSummerNorm.Location = new System.Drawing.Point(287, 0);
            this.popupSummerNorm.Name = "popupSummerNorm";
            this.popupSummerNorm.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.popupSummerNorm.Properties.IsFloat = true;
            this.popupSummerNorm.Properties.MaxValue = 9999999D;
            this.popupSummerNorm.Properties.MinValue = 0D;
            this.popupSummerNorm.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.popupSummerNorm.Properties.ShowPopupCloseButton = false;
            this.popupSummerNorm.Size = new System.Drawing.Size(85, 20);
            this.popupSummerNorm.TabIndex = 6;
            // 
            // checkEdit1
            // 
            this.checkConsumptionOnParks.Enabled = false;
            this.checkConsumptionOnParks.Location = new System.Drawing.Point(6, 48);
            this.checkConsumptionOnParks.Name = "checkEdit1";
            this.checkConsumptionOnParks.Properties.Caption = "Коэффициент расхода на парковках";
            this.checkConsumptionOnParks.Size = new System.Drawing.Size(275, 19);
            this.checkConsumptionOnParks.TabIndex = 5;
            this.checkConsumptionOnParks.CheckedChanged += new System.EventHandler(this.UpdateConsumptionOnParks);
            // 
            // labelControl1
            // 
            this.labelLitresPerHour.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLitresPerHour.Location = new System.Drawing.Point(239, 28);
            this.labelLitresPerHour.Name = "labelControl1";
            this.labelLitresPerHour.Size = new System.Drawing.Size(36, 13);
            this.labelLitresPerHour.TabIndex = 3;
            this.labelLitresPerHour.Text = "литр/час";
            // 
            // labelControl2
            // 
            this.labelLitresPerKm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLitresPerKm.Location = new System.Drawing.Point(239, 3);
            this.labelLitresPerKm.Name = "labelControl2";
            this.labelLitresPerKm.Size = new System.Drawing.Size(42, 13);
            this.labelLitresPerKm.TabIndex = 1;
            this.labelLitresPerKm.Text = "литр/км";
            // 
            // labelControl3
            // 
            this.labelNorms.Location = new System.Drawing.Point(6, 3);
            this.labelNorms.Name = "labelControl3";
            this.labelNorms.Size = new System.Drawing.Size(170, 13);
            this.labelNorms.TabIndex = 0;
            this.labelNorms.Text = "Нормы расчета расхода топлива";
            // 
            // panelSetFuelTanks
            // 
            this.panelConsumptionSensor.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelConsumptionSensor.Controls.Add(this.lookUpConsumptionSensor);
            this.panelConsumptionSensor.Controls.Add(this.labelConsumptionSensor);
            this.panelConsumptionSensor.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelConsumptionSensor.Location = new System.Drawing.Point(0, 90);
            this.panelConsumptionSensor.Name = "panelSetFuelTanks";
            this.panelConsumptionSensor.Size = new System.Drawing.Size(378, 25);
            this.panelConsumptionSensor.TabIndex = 0;
            this.panelConsumptionSensor.Visible = false;
            // 
            // lookUpConsumptionSensor
            // 
            this.lookUpConsumptionSensor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lookUpConsumptionSensor.Location = new System.Drawing.Point(189, 0);
            this.lookUpConsumptionSensor.Name = "lookUpConsumptionSensor";
            this.lookUpConsumptionSensor.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.lookUpConsumptionSensor.Properties.Columns.AddRange(new LookUpColumnInfo[] {
            new LookUpColumnInfo("ParamName", "ParamName")});
            this.lookUpConsumptionSensor.Properties.DisplayMember = "ParamName";
            this.lookUpConsumptionSensor.Properties.NullText = "";
            this.lookUpConsumptionSensor.Properties.ShowFooter = false;
            this.lookUpConsumptionSensor.Properties.ShowHeader = false;
            this.lookUpConsumptionSensor.Properties.ValueMember = "ParamGuid";
            this.lookUpConsumptionSensor.Size = new System.Drawing.Size(183, 20);
            this.lookUpConsumptionSensor.TabIndex = 5;
            // 
            // labelConsumptionSensor
            // 
            this.labelConsumptionSensor.Location = new System.Drawing.Point(6, 3);
            this.labelConsumptionSensor.Name = "labelConsumptionSensor";
            this.labelConsumptionSensor.Size = new System.Drawing.Size(130, 13);
            this.labelConsumptionSensor.TabIndex = 4;
            this.labelConsumptionSensor.Text = "Датчик расхода топлива:";
            // 
            // panelSetRefuelSensorConsumption
            // 
            this.panelSensors.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSensors.Controls.Add(this.lookUpRotations);
            this.panelSensors.Controls.Add(this.labelRotations);
            this.panelSensors.Controls.Add(this.lookUpConsumptionType);
            this.panelSensors.Controls.Add(this.labelConsumptionType);
            this.panelSensors.Controls.Add(this.lookUpMotohours);
            this.panelSensors.Controls.Add(this.labelMotohours);
            this.panelSensors.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSensors.Location = new System.Drawing.Point(0, 0);
            this.panelSensors.Name = "panelSetRefuelSensorConsumption";
            this.panelSensors.Size = new System.Drawing.Size(378, 90);
            this.panelSensors.TabIndex = 0;
            // 
            // lookUpEdit3
            // 
            this.lookUpRotations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lookUpRotations.Location = new System.Drawing.Point(189, 36);
            this.lookUpRotations.Name = "lookUpEdit3";
            this.lookUpRotations.Properties.ActionButtonIndex = 1;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.lookUpRotations.Properties)).AllowNullInput = DefaultBoolean.True;
            this.lookUpRotations.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Delete),
            new EditorButton(ButtonPredefines.Combo)});
            this.lookUpRotations.Properties.Columns.AddRange(new LookUpColumnInfo[] {
            new LookUpColumnInfo("ParamName", "ParamName")});
            this.lookUpRotations.Properties.DisplayMember = "ParamName";
            this.lookUpRotations.Properties.NullText = "";
            this.lookUpRotations.Properties.ShowFooter = false;
            this.lookUpRotations.Properties.ShowHeader = false;
            this.lookUpRotations.Properties.ValueMember = "ParamGuid";
            this.lookUpRotations.Properties.ButtonClick += new ButtonPressedEventHandler(this.lookUpRotations_ButtonClick);
            this.lookUpRotations.Size = new System.Drawing.Size(183, 20);
            this.lookUpRotations.TabIndex = 3;
            // 
            // labelControl6
            // 
            this.labelRotations.Location = new System.Drawing.Point(6, 39);
            this.labelRotations.Name = "labelControl6";
            this.labelRotations.Size = new System.Drawing.Size(96, 13);
            this.labelRotations.TabIndex = 2;
            this.labelRotations.Text = "Датчик оборотов:";
            // 
            // lookUpEdit2
            // 
            this.lookUpConsumptionType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lookUpConsumptionType.Location = new System.Drawing.Point(189, 62);
            this.lookUpConsumptionType.Name = "lookUpEdit2";
            this.lookUpConsumptionType.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.lookUpConsumptionType.Properties.Columns.AddRange(new LookUpColumnInfo[] {
            new LookUpColumnInfo("Display", "Display")});
            this.lookUpConsumptionType.Properties.DisplayMember = "Display";
            this.lookUpConsumptionType.Properties.DropDownRows = 5;
            this.lookUpConsumptionType.Properties.NullText = "";
            this.lookUpConsumptionType.Properties.ShowFooter = false;
            this.lookUpConsumptionType.Properties.ShowHeader = false;
            this.lookUpConsumptionType.Properties.ShowLines = false;
            this.lookUpConsumptionType.Properties.ValueMember = "Value";
            this.lookUpConsumptionType.Size = new System.Drawing.Size(183, 20);
            this.lookUpConsumptionType.TabIndex = 3;
            this.lookUpConsumptionType.EditValueChanged += new System.EventHandler(this.lookUpConsumptionType_EditValueChanged);
            // 
            // labelControl4
            // 
            this.labelConsumptionType.Location = new System.Drawing.Point(6, 65);
            this.labelConsumptionType.Name = "labelControl4";
            this.labelConsumptionType.Size = new System.Drawing.Size(153, 13);
            this.labelConsumptionType.TabIndex = 2;
            this.labelConsumptionType.Text = "Метод расчета расхода топлива:";
            // 
            // lookUpEdit1
            // 
            this.lookUpMotohours.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lookUpMotohours.Location = new System.Drawing.Point(189, 10);
            this.lookUpMotohours.Name = "lookUpEdit1";
            this.lookUpMotohours.Properties.ActionButtonIndex = 1;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.lookUpMotohours.Properties)).AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lookUpMotohours.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Delete),
            new EditorButton(ButtonPredefines.Combo)});
            this.lookUpMotohours.Properties.Columns.AddRange(new LookUpColumnInfo[] {
            new LookUpColumnInfo("ParamName", "ParamName")});
            this.lookUpMotohours.Properties.DisplayMember = "ParamName";
            this.lookUpMotohours.Properties.NullText = "";
            this.lookUpMotohours.Properties.ShowFooter = false;
            this.lookUpMotohours.Properties.ShowHeader = false;
            this.lookUpMotohours.Properties.ValueMember = "ParamGuid";
            this.lookUpMotohours.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lookUpMotohours_ButtonClick);
            this.lookUpMotohours.Size = new System.Drawing.Size(183, 20);
            this.lookUpMotohours.TabIndex = 1;
            this.lookUpMotohours.EditValueChanged += new System.EventHandler(this.UpdateConsumptionOnParks);
            // 
            // labelControl2
            // 
            this.labelMotohours.Location = new System.Drawing.Point(6, 13);
            this.labelMotohours.Name = "labelControl2";
            this.labelMotohours.Size = new System.Drawing.Size(104, 13);
            this.labelMotohours.TabIndex = 0;
            this.labelMotohours.Text = "Счетчик моточасов:";
            // 
            // EnginesUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EnginesUC";
            this.Size = new System.Drawing.Size(482, 459);
            this.Load += new System.EventHandler(this.EnginesUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelContainer)).EndInit();
            this.panelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelFuelTanks)).EndInit();
            this.panelFuelTanks.ResumeLayout(false);
            this.panelFuelTanks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkSubtractFuelDownVolume.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboFuelTanks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMovingTime)).EndInit();
            this.panelMovingTime.ResumeLayout(false);
            this.panelMovingTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMovingTimeNorm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMotohours)).EndInit();
            this.panelMotohours.ResumeLayout(false);
            this.panelMotohours.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMotohoursNorm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelConsumptionOnParks)).EndInit();
            this.panelConsumptionOnParks.ResumeLayout(false);
            this.panelConsumptionOnParks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupConsumptionOnParksNorm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupWinterNorm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupSummerNorm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkConsumptionOnParks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelConsumptionSensor)).EndInit();
            this.panelConsumptionSensor.ResumeLayout(false);
            this.panelConsumptionSensor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpConsumptionSensor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSensors)).EndInit();
            this.panelSensors.ResumeLayout(false);
            this.panelSensors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpRotations.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpConsumptionType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpMotohours.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private PanelControl panelContainer;
        private PanelControl panelFuelTanks;
        private PanelControl panelMovingTime;
        private PanelControl panelMotohours;
        private PanelControl panelConsumptionOnParks;
        private PanelControl panelConsumptionSensor;
        private PanelControl panelSensors;
        private LabelControl labelMotohours;
        private LabelControl labelConsumptionType;
        /// <summary>
        /// Each sensor lookup has ValueMember "ParamGuid", so its EditValue is a GUID or null.
        /// </summary>
        private LookUpEdit lookUpMotohours;
        private LookUpEdit lookUpConsumptionType;
        private LookUpEdit lookUpConsumptionSensor;
        private LabelControl labelConsumptionSensor;
        private CheckEdit checkConsumptionOnParks;
        private LabelControl labelLitresPerHour;
        private LabelControl labelLitresPerKm;
        private LabelControl labelNorms;
        private LabelControl labelMotohoursNorm;
        private LabelControl labelMovingTimeNorm;
        private LabelControl labelFuelTanks;
        /// <summary>
        /// Check state is read per item in GetSettings and set from a joined GUID string in
        /// RestoreSettings.
        /// </summary>
        private CheckedComboBoxEdit checkedComboFuelTanks;
        private LabelControl labelSubtractTanks;
        private CheckEdit checkSubtractFuelDownVolume;
        private LookUpEdit lookUpRotations;
        private LabelControl labelRotations;
        /// <summary>
        /// The five norm editors hold ValueOrReestrParam values, limited in InitializeComponent to
        /// floats from 0 to 9999999.
        /// </summary>
        private ValueOrReestrPopupContainer popupConsumptionOnParksNorm;
        private ValueOrReestrPopupContainer popupWinterNorm;
        private ValueOrReestrPopupContainer popupSummerNorm;
        private ValueOrReestrPopupContainer popupMovingTimeNorm;
        private ValueOrReestrPopupContainer popupMotohoursNorm;

        #endregion

    }
}
