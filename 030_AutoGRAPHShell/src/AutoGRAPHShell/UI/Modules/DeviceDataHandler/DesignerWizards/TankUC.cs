/*
 * Edits the fuel tank settings of a wizard page by moving values between DevExpress editors and a
 * TankSettings object. The constructor fills the lookups and limit-type combos from the supplied
 * parameter list. GetSettings reads every editor into a new TankSettings, and RestoreSettings
 * writes a saved one back. Restoring calls the change handlers directly so enabled and visible
 * states match the restored values. Raising and lowering have parallel editor sets and parallel
 * code, and the limit-type combos list fixed entries followed by one entry per fill-up expression.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class TankUC : BasicItemUC
    {
        /// <summary>
        /// Detection modes offered in both the raising and lowering type lookups; the
        /// LookUpEditItem value is the ChangesDetectionType that GetSettings stores.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] detectionTypeLookUpEditItems = new LookUpEditItem[] {
            new LookUpEditItem( ChangesDetectionType.ByActualFuelLevel,                 i18n.Str_ByFuelLevelChanges ),
            new LookUpEditItem( ChangesDetectionType.ByFuelLevelChangesAdditionally,    i18n.Str_ByFuelFlow         ),
            new LookUpEditItem( ChangesDetectionType.ByExpression,                      i18n.Str_ByExpression       ) };

        /// <summary>
        /// Tolerance sign choices for raising, absolute or percentage; only the Percentage caption
        /// differs from the lowering set.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] tolerantBackChangeSignForRaisingLookUpEditItems = new LookUpEditItem[] {
            new LookUpEditItem( TolerantBackChangeType.Absolute,    i18n.Str_Absolute   ),
            new LookUpEditItem( TolerantBackChangeType.Percentage,  i18n.Str_Percent    ) };

        [Translatable]
        public LookUpEditItem[] tolerantBackChangeSignForLoweringLookUpEditItems = new LookUpEditItem[] {
            new LookUpEditItem( TolerantBackChangeType.Absolute,    i18n.Str_Absolute       ),
            new LookUpEditItem( TolerantBackChangeType.Percentage,  i18n.Str_Percent_1      ) };

        /// <summary>
        /// Parameterless overload that only builds the controls, with no data sources, combo items
        /// or event subscriptions beyond those made in InitializeComponent.
        /// </summary>
        public TankUC()
        {
            InitializeComponent();
        }

        #region Defs

        /// <summary>
        /// Fill-up expressions taken from the parameter list. The order of this list fixes the
        /// order of the expression entries appended to the limit-type combos.
        /// </summary>
        private List<DesignerParamExpression> expressionList = new List<DesignerParamExpression>();
        /// <summary>
        /// Limit-type captions for the on-park combos. They match limitTypeIndicesW_LitresPer
        /// without the litres-per-100-km entry, so expression entries start at index 2 here.
        /// </summary>
        private List<string> limitTypeIndices = new List<string>();

        /// <summary>
        /// Limit-type captions for the in-moving combos: none, litres per hour, litres per 100 km,
        /// then one entry per expression, so expression entries start at index 3.
        /// </summary>
        private List<string> limitTypeIndicesW_LitresPer = new List<string>();

        #endregion Defs

        /// <summary>
        /// The base constructor receives the shell, guid, parameter list and current parameter; the
        /// members used below (baseShellProvider, currParam, paramsList) are read from it.
        /// </summary>
        public TankUC(
            AGInterfaces.UI.IAutoGRAPHShell _baseShellProvider,
            Guid _CurrGuid,
            List<DesignerParam> ParamsList,
            DesignerParamExpression _currParam) : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            // Replaces the item arrays from the field initializers with new arrays of the same
            // content, before the lookups are bound to them below.
            detectionTypeLookUpEditItems = new LookUpEditItem[] {
                new LookUpEditItem( ChangesDetectionType.ByActualFuelLevel,                 i18n.Str_ByFuelLevelChanges ),
                new LookUpEditItem( ChangesDetectionType.ByFuelLevelChangesAdditionally,    i18n.Str_ByFuelFlow         ),
                new LookUpEditItem( ChangesDetectionType.ByExpression,                      i18n.Str_ByExpression       ) };
            tolerantBackChangeSignForRaisingLookUpEditItems = new LookUpEditItem[] {
                new LookUpEditItem( TolerantBackChangeType.Absolute,    i18n.Str_Absolute   ),
                new LookUpEditItem( TolerantBackChangeType.Percentage,  i18n.Str_Percent    ) };
            tolerantBackChangeSignForLoweringLookUpEditItems = new LookUpEditItem[] {
                new LookUpEditItem( TolerantBackChangeType.Absolute,    i18n.Str_Absolute       ),
                new LookUpEditItem( TolerantBackChangeType.Percentage,  i18n.Str_Percent_1      ) };
            expressionList = new List<DesignerParamExpression>();
            limitTypeIndices = new List<string>();
            limitTypeIndicesW_LitresPer = new List<string>();

            // Must run before any editor is touched below, because it creates every control this
            // constructor configures.
            InitializeComponent();              

            // Only expressions of the tank fill-up group take part in the interval limit entries.
            expressionList.AddRange(ParamsList.GetExpressionListByType(ParamGroupType.TankFillUpExpressions));

            // The first three captions sit at fixed indices 0 to 2; GetSettings and
            // RestoreSettings depend on this order.
            foreach (string _str_ in new string[] {
                i18n.str_None,
                i18n.str_LitresPerHour,
                i18n.str_LitresPer100km })
                limitTypeIndicesW_LitresPer.Add(_str_);

            // Each caption is the litres text, a fixed separator and the expression title.
            // GetSettings finds the expression again by rebuilding this exact string, so the
            // format must stay the same in all places.
            foreach (DesignerParamExpression _expr_ in expressionList)
                limitTypeIndicesW_LitresPer.Add(i18n.str_Litres + " на интервале " + _expr_.ExpressionTitle);                

            // Drops every caption equal to the litres-per-100-km text. With two expressions A and
            // B the in-moving list is [none, l/h, l/100km, A, B] and this list is [none, l/h, A,
            // B].
            limitTypeIndices = limitTypeIndicesW_LitresPer.Where(_str_ => _str_ != i18n.str_LitresPer100km).ToList();

            treeListParams.DataSource = Extenders.GetTankDS(ParamsList, (AGInterfaces.IAutoGRAPHShell)baseShellProvider, currParam);
            // Lets the parameter popup close when focus or a mouse click leaves it.
            ContainerEditParam.Properties.CloseOnLostFocus = true;
			ContainerEditParam.Properties.CloseOnOuterMouseClick = true;
            // Hides the bottom and right panels of the base layout; this page uses only its own
            // settings area.
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);

            comboTypeRaising.Properties.DataSource = detectionTypeLookUpEditItems;
            // DropDownRows equal to the item count (3) shows every detection type without
            // scrolling.
            comboTypeRaising.Properties.DropDownRows = detectionTypeLookUpEditItems.Length;
            // Runs the handler once by hand because binding a data source does not change
            // EditValue and so fires no change event.
            detectionType_EditValueChanged(comboTypeRaising, null);

            comboTypeLowering.Properties.DataSource = detectionTypeLookUpEditItems;
            comboTypeLowering.Properties.DropDownRows = detectionTypeLookUpEditItems.Length;
            detectionType_EditValueChanged(comboTypeLowering, null);

            // Each lookup gets its own OfType sequence over the levels filtration list. The
            // sequence is deferred, so it is evaluated each time the lookup reads it.
            limitTypeExprInput.Properties.DataSource = ((IEnumerable)Extenders.GetLevelsFiltrationDS(ParamsList, (AGInterfaces.IAutoGRAPHShell)baseShellProvider, currParam)).OfType<DesignerParamExpression>();
            limitTypeExpr_AL_Lowering_lookUpEdit.Properties.DataSource = ((IEnumerable)Extenders.GetLevelsFiltrationDS(ParamsList, (AGInterfaces.IAutoGRAPHShell)baseShellProvider, currParam)).OfType<DesignerParamExpression>();

            tolerantSignRaising_lookUpEdit_LookUpEditValueInput.Properties.DataSource = tolerantBackChangeSignForRaisingLookUpEditItems;
            tolerantSignRaising_lookUpEdit_LookUpEditValueInput.Properties.DropDownRows = tolerantBackChangeSignForRaisingLookUpEditItems.Length;
            // Absolute is the starting sign; GetSettings casts this value to
            // TolerantBackChangeType, so it must never be left empty.
            tolerantSignRaising_lookUpEdit_LookUpEditValueInput.EditValue = TolerantBackChangeType.Absolute;

            tolerantSignLowering_lookUpEdit_LookUpEditValueInput.Properties.DataSource = tolerantBackChangeSignForLoweringLookUpEditItems;
            tolerantSignLowering_lookUpEdit_LookUpEditValueInput.Properties.DropDownRows = tolerantBackChangeSignForLoweringLookUpEditItems.Length;
            tolerantSignLowering_lookUpEdit_LookUpEditValueInput.EditValue = TolerantBackChangeType.Absolute;

            // Index 0 is the none entry. Selecting it makes the SelectedIndexChanged handler
            // disable the limit spins for that row.
            limitTypeIndexInMov_LimitExprExprInput.Properties.Items.AddRange(limitTypeIndicesW_LitresPer);
            limitTypeIndexInMov_LimitExprExprInput.SelectedIndex = 0;
            // The on-park combos use the shorter list, so the same caption has a lower index here
            // than in the in-moving combos.
            limitOnParkRaisingLimitTypeIdx_LimitExprExprInput.Properties.Items.AddRange(limitTypeIndices);
            limitOnParkRaisingLimitTypeIdx_LimitExprExprInput.SelectedIndex = 0;

            limitTypeIndexinMov_LimitExpr_LoweringInput.Properties.Items.AddRange(limitTypeIndicesW_LitresPer);
            limitTypeIndexinMov_LimitExpr_LoweringInput.SelectedIndex = 0;
            limitOnParkLoweringLimitTypeIdx_LimitExprExprInput.Properties.Items.AddRange(limitTypeIndices);
            limitOnParkLoweringLimitTypeIdx_LimitExprExprInput.SelectedIndex = 0;

            // Selecting a new base parameter resets both detection types to their defaults.
            this.OnSelectBaseParam += SetDefaultDetectionTypes;
        }

        /// <summary>
        /// Also wired to Load in InitializeComponent. When the control loads, this overwrites
        /// whatever detection types were set before.
        /// </summary>
        private void SetDefaultDetectionTypes(object sender, EventArgs e)
        {
            // Raising defaults to the fuel-flow mode and lowering to the fuel-level mode.
            comboTypeRaising.EditValue = ChangesDetectionType.ByFuelLevelChangesAdditionally;
            comboTypeLowering.EditValue = ChangesDetectionType.ByActualFuelLevel;
        }

        /// <summary>
        /// Switches between the two layouts of the base panel, chosen by whether the current base
        /// parameter carries the tank-truck group flag.
        /// </summary>
        private void UpdateTankTruckControls()
        {
            // With no base parameter selected the current layout is kept.
            if (this.expr == null)
                return;

            if (expr.GroupType.HasFlag(AGInfoGroupType.InfoOfTankTruck))
            {
                // Tank truck: the settings scroll area and the volume editor are hidden, and the
                // present-data radio pair is shown instead.
                scrollSettings.Visible = limitVolumeVoRP_plwavorrWC.Visible = limitVolumeLable_lbl.Visible = false;
                barrelModeRb.Visible = checkPresentDataAsFuelUp.Visible = labelPresentData.Visible = true;
            }
            else
            {
                scrollSettings.Visible = limitVolumeVoRP_plwavorrWC.Visible = limitVolumeLable_lbl.Visible = true;
                barrelModeRb.Visible = checkPresentDataAsFuelUp.Visible = labelPresentData.Visible = false;
            }
        }

        #region Methods

        /// <summary>
        /// Builds a new TankSettings from the current editor values. It does not change any
        /// control.
        /// </summary>
        public override BasicSettings GetSettings()
        {
            DesignerParamExpression tmp;
            // They stay null when their lookup has no value or the value is not found, and then
            // the additional-limit source fields are left unset.
            DesignerParamExpression limitToRaising = null, limitToLowering = null;
            TankSettings settings = new TankSettings();

            // The base parameter is stored as a field when its type is High, and as an expression
            // guid otherwise. RestoreSettings uses the same split to find it again.
            if (this.expr != null)
            {
                settings.IsBaseParam = expr.paramType;
                if (expr.paramType == ParamType.High)
                    settings.BaseParamField = expr.ParamField;
                else settings.ExpressionGuid = expr.ParamGuid;
            }

            settings.ValueOrReestrParam1 = ValueOrReestrParam1;
            settings.ValueOrReestrParam2 = ValueOrReestrParam2;
            // The cast assumes the editor holds a ValueOrReestrParam; RestoreSettings writes one
            // there.
            settings.TankVolumeVoRP = (ValueOrReestrParam)limitVolumeVoRP_plwavorrWC.EditValue;
            // Without a base parameter IsAutocistern keeps its default from the TankSettings
            // constructor.
            if (this.expr != null)
                settings.IsAutocistern = expr.GroupType.HasFlag(AGInfoGroupType.InfoOfTankTruck);

            settings.PresentDataAsFuelUp = checkPresentDataAsFuelUp.Checked;

            // Falls back to ByActualFuelLevel when the lookup holds no ChangesDetectionType, for
            // example while it is empty.
            settings.TypeRaising = comboTypeRaising.EditValue is ChangesDetectionType ? (ChangesDetectionType)comboTypeRaising.EditValue : ChangesDetectionType.ByActualFuelLevel;
            settings.MinimalRaising = (double)(double)(decimal)(object)spinMinRaisingInput.EditValue;
            // Unboxing to decimal needs the spin editor to hold a boxed decimal, otherwise the
            // cast throws InvalidCastException. The same holds for every spin read below. The int
            // cast truncates fractions.
            settings.TolerantRasingAbsValue = (int)(decimal)(object)spinTolerantRaisingInput.EditValue;
            settings.TolerantRasingSign = (TolerantBackChangeType)(object)tolerantSignRaising_lookUpEdit_LookUpEditValueInput.EditValue;
            settings.TolerantBackChangeTime = (int)(decimal)(object)spinBackChangesTimeInput.EditValue;
            settings.RasingContrast = checkContrastRaising.Checked;
            settings.IsAdditionalLimitRaising = checkAdditArchDiffRaisingEnable.Checked;

            if (limitTypeExprInput.EditValue != null)
            {
                // Looks the selected guid up again in a fresh levels filtration list. If the guid
                // is missing from it, no source is stored.
                limitToRaising = ((IEnumerable)Extenders.GetLevelsFiltrationDS(paramsList, (AGInterfaces.IAutoGRAPHShell)baseShellProvider, currParam)).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamGuid == (Guid)limitTypeExprInput.EditValue);
            }
            if (limitToRaising != null)
            {
                settings.AdditionalLimitsExpRaisingIsBaseParam = limitToRaising.paramType;
                if (limitToRaising.paramType == ParamType.High)
                    settings.AdditionalLimitsExpRaisingBaseParamField = limitToRaising.ParamField;
                else settings.AdditionalLimitsExpRaisingExpressionGuid = limitToRaising.ParamGuid;
            }

            // The raw index is always stored; a guid is stored as well only when the entry is an
            // expression.
            settings.LimitTypeIndexInMovingRaising = limitTypeIndexInMov_LimitExprExprInput.SelectedIndex;
            // In-moving indices above 2 are expression entries. The expression is found by
            // comparing the combo text with the rebuilt caption, so when two expressions share a
            // title the first one in expressionList wins.
            if (limitTypeIndexInMov_LimitExprExprInput.SelectedIndex > 2)
            {
                tmp = expressionList.OfType<DesignerParamExpression>().FirstOrDefault(e => (string)(object)limitTypeIndexInMov_LimitExprExprInput.EditValue == i18n.str_Litres + " на интервале " + e.ExpressionTitle);
                if (tmp != null)
                {
                    settings.LimitTypeExprInMovingRaisingGuid = tmp.ParamGuid;
                }
            }
            settings.LimitTypeIndexOnParkRaising = limitOnParkRaisingLimitTypeIdx_LimitExprExprInput.SelectedIndex;
            // On-park indices above 1 are expression entries, because this combo has no
            // litres-per-100-km item.
            if (limitOnParkRaisingLimitTypeIdx_LimitExprExprInput.SelectedIndex > 1)
            {
                tmp = expressionList.OfType<DesignerParamExpression>().FirstOrDefault(e => (string)(object)limitOnParkRaisingLimitTypeIdx_LimitExprExprInput.EditValue == i18n.str_Litres + " на интервале " + e.ExpressionTitle);
                if (tmp != null)
                {
                    settings.LimitTypeExprOnParkRaisingGuid = tmp.ParamGuid;
                }
            }
            // Off and on limits are saved even while their spins are disabled, so the stored
            // values stay the ones last shown.
            settings.OffLimitInMovingRaising = (int)(decimal)(object)offLimitRaisingInput.EditValue;
            settings.OnLimitInMovingRaising = (int)(decimal)(object)onLimitRaisingInput.EditValue;
            settings.OffLimitOnParkRaising = (int)(decimal)(object)spinoOnParkOffLimitRaisingInput.EditValue;
            settings.OnLimitOnParkRaising = (int)(decimal)(object)spinOnParkOnLimitRaisingInput.EditValue;

            // The lowering half mirrors the raising half above, with the same fallback, casts and
            // index thresholds.
            settings.TypeLowering = comboTypeLowering.EditValue is ChangesDetectionType ? (ChangesDetectionType)comboTypeLowering.EditValue : ChangesDetectionType.ByActualFuelLevel;
            settings.MinimalLowering = (double)(decimal)(object)spinMinLoweringInput.EditValue;
            settings.TolerantLoweringAbsValue = (int)(decimal)(object)spinTolerantLoweringInput.EditValue;
            settings.TolerantLoweringSign = (TolerantBackChangeType)(object)tolerantSignLowering_lookUpEdit_LookUpEditValueInput.EditValue;
            settings.TolerantBackChangeTimeLowering = (int)(decimal)(object)spinBackChangesTimeLoweringInput.EditValue;
            settings.LoweringContrast = checkContrastLowering.Checked;
            settings.IsAdditionalLimitLowering = checkArchDiffLoweringInput.Checked;

            if (limitTypeExpr_AL_Lowering_lookUpEdit.EditValue != null)
            {
                // Resolved the same way as the raising limit: a new levels filtration list is
                // searched for the stored guid, and if it is absent the lowering source fields
                // stay unset.
                limitToLowering = ((IEnumerable)Extenders.GetLevelsFiltrationDS(paramsList, (AGInterfaces.IAutoGRAPHShell)baseShellProvider, currParam)).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamGuid == (Guid)limitTypeExpr_AL_Lowering_lookUpEdit.EditValue);
            }
            if (limitToLowering != null)
            {
                settings.AdditionalLimitsExpLoweringIsBaseParam = limitToLowering.paramType;
                if (limitToLowering.paramType == ParamType.High)
                    settings.AdditionalLimitsExpLoweringBaseParamField = limitToLowering.ParamField;
                else settings.AdditionalLimitsExpLoweringExpressionGuid = limitToLowering.ParamGuid;
            }

            settings.LimitTypeIndexInMovingLowering = limitTypeIndexinMov_LimitExpr_LoweringInput.SelectedIndex;
            // Same index thresholds as raising: above 2 for in moving, above 1 on park.
            if (limitTypeIndexinMov_LimitExpr_LoweringInput.SelectedIndex > 2)
            {
                tmp = expressionList.OfType<DesignerParamExpression>().FirstOrDefault(e => (string)(object)limitTypeIndexinMov_LimitExpr_LoweringInput.EditValue == i18n.str_Litres + " на интервале " + e.ExpressionTitle);
                if (tmp != null)
                {
                    settings.LimitTypeExprInMovingLoweringGuid = tmp.ParamGuid;
                }
            }
            settings.LimitTypeIndexOnParkLowering = limitOnParkLoweringLimitTypeIdx_LimitExprExprInput.SelectedIndex;
            if (limitOnParkLoweringLimitTypeIdx_LimitExprExprInput.SelectedIndex > 1)
            {
                tmp = expressionList.OfType<DesignerParamExpression>().FirstOrDefault(e => (string)(object)limitOnParkLoweringLimitTypeIdx_LimitExprExprInput.EditValue == i18n.str_Litres + " на интервале " + e.ExpressionTitle);
                if (tmp != null)
                {
                    settings.LimitTypeExprOnParkLoweringGuid = tmp.ParamGuid;
                }
            }
            settings.OffLimitInMovingLowering = (int)(decimal)(object)offLimitLoweringInput.EditValue;
            settings.OnLimitInMovingLowering = (int)(decimal)(object)onLimitLoweringInput.EditValue;
            settings.OffLimitOnParkLowering = (int)(decimal)(object)onParkOffLimitLoweringInput.EditValue;
            settings.OnLimitOnParkLowering = (int)(decimal)(object)onParkOnLimitLoweringInput.EditValue;

            return settings;
        }

        /// <summary>
        /// Writes a saved TankSettings back into the editors. Handlers that keep enabled and
        /// visible states in step are called directly after the values they depend on.
        /// </summary>
        public override void RestoreSettings(BasicSettings settings)
        {
            // Set up before the type check, so the volume editor is prepared with its default of
            // 64 even when the settings are not TankSettings.
            limitVolumeVoRP_plwavorrWC.setAGParams(baseShellProvider, CurrGuid, PropType.ByValue);
            limitVolumeVoRP_plwavorrWC.setDefaultValue(64);

            TankSettings tankSettings = settings as TankSettings;
            // Settings of another type leave every other editor unchanged.
            if (tankSettings == null)
                return;

            controlParamEdit.EditValue = settings.Operator;

            // The base parameter is found in the tank data source by field or by guid, the same
            // split GetSettings used when saving.
            DesignerParamExpression designerParamExpression = tankSettings.IsBaseParam == ParamType.High
                ? ((IEnumerable)Extenders.GetTankDS(paramsList, (AGInterfaces.IAutoGRAPHShell)baseShellProvider, currParam)).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamField == tankSettings.BaseParamField)
                : ((IEnumerable)Extenders.GetTankDS(paramsList, (AGInterfaces.IAutoGRAPHShell)baseShellProvider, currParam)).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamGuid == tankSettings.ExpressionGuid);
            // If it is not found, the current expr is kept and the layout below is based on it.
            if (designerParamExpression != null)
            {
                this.expr = designerParamExpression;
            }
            ValueOrReestrParam1 = tankSettings.ValueOrReestrParam1;
            ValueOrReestrParam2 = tankSettings.ValueOrReestrParam2;

            // Must follow the expr assignment, because the tank-truck layout is chosen from expr.
            UpdateTankTruckControls();
            UpdateParamView();

            checkPresentDataAsFuelUp.Checked = tankSettings.PresentDataAsFuelUp;
            // The two radios form one group, and both are set explicitly so the saved choice shows
            // even if the group does not clear the other one.
            barrelModeRb.Checked = !tankSettings.PresentDataAsFuelUp;

            limitVolumeVoRP_plwavorrWC.EditValue = tankSettings.TankVolumeVoRP;
            // Repaints the volume editor so it shows the value just assigned.
            limitVolumeVoRP_plwavorrWC.Refresh();

            comboTypeRaising.EditValue = tankSettings.TypeRaising;
            // Called directly because no change event fires when the restored type equals the
            // current one.
            detectionType_EditValueChanged(comboTypeRaising, null);
            spinMinRaisingInput.EditValue = tankSettings.MinimalRaising.ToString();
            tolerantSignRaising_lookUpEdit_LookUpEditValueInput.EditValue = tankSettings.TolerantRasingSign;
            spinTolerantRaisingInput.EditValue = tankSettings.TolerantRasingAbsValue;
            spinBackChangesTimeInput.EditValue = tankSettings.TolerantBackChangeTime;
            checkContrastRaising.Checked = tankSettings.RasingContrast;
            checkAdditArchDiffRaisingEnable.Checked = tankSettings.IsAdditionalLimitRaising;
            // Brings the limit lookup's enabled state and the on-limit controls in line with the
            // restored check state.
            checkAdditArchDiffRaisingEnable_CheckedChanged(checkAdditArchDiffRaisingEnable, null);

            DesignerParamExpression _tmp2_ = tankSettings.AdditionalLimitsExpRaisingIsBaseParam == ParamType.High
                ? ((IEnumerable)Extenders.GetLevelsFiltrationDS(paramsList, (AGInterfaces.IAutoGRAPHShell)baseShellProvider, currParam)).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamField == tankSettings.AdditionalLimitsExpRaisingBaseParamField)
                : ((IEnumerable)Extenders.GetLevelsFiltrationDS(paramsList, (AGInterfaces.IAutoGRAPHShell)baseShellProvider, currParam)).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamGuid == tankSettings.AdditionalLimitsExpRaisingExpressionGuid);
            // When the stored source is not found, the lookup keeps its previous value.
            if (_tmp2_ != null)
                limitTypeExprInput.EditValue = _tmp2_.ParamGuid;

            // Indices 0 to 2 are fixed captions and are restored by position. Higher indices are
            // found by guid, because their positions depend on the current expression list.
            if (tankSettings.LimitTypeIndexInMovingRaising < 3)
                limitTypeIndexInMov_LimitExprExprInput.SelectedIndex = tankSettings.LimitTypeIndexInMovingRaising;
            else
            {
                // If the stored expression no longer exists, the combo keeps its earlier
                // selection, index 0 from the constructor.
                DesignerParamExpression _this = expressionList.FirstOrDefault(e => e.ParamGuid == tankSettings.LimitTypeExprInMovingRaisingGuid);
                if (_this != null)
                {
                    limitTypeIndexInMov_LimitExprExprInput.EditValue = i18n.str_Litres + " на интервале " + _this.ExpressionTitle;
                }
            }
            // Called with null arguments to set the limit spins' enabled state from the restored
            // selection.
            limitTypeIndexInMov_LimitExprExprInput_SelectedIndexChanged(null, null);

            // The on-park threshold is 2 because this combo's fixed part has only two captions.
            if (tankSettings.LimitTypeIndexOnParkRaising < 2)
                limitOnParkRaisingLimitTypeIdx_LimitExprExprInput.SelectedIndex = tankSettings.LimitTypeIndexOnParkRaising;
            else
            {
                DesignerParamExpression _this = expressionList.FirstOrDefault(e => e.ParamGuid == tankSettings.LimitTypeExprOnParkRaisingGuid);
                if (_this != null)
                {
                    limitOnParkRaisingLimitTypeIdx_LimitExprExprInput.EditValue = i18n.str_Litres + " на интервале " + _this.ExpressionTitle;
                }
            }
            limitOnParkRaisingLimitTypeIdx_LimitExprExprInput_SelectedIndexChanged(null, null);

            // Limit values are restored after the selections. The spins may be disabled, but they
            // still keep these numbers.
            offLimitRaisingInput.EditValue = tankSettings.OffLimitInMovingRaising;
            onLimitRaisingInput.EditValue = tankSettings.OnLimitInMovingRaising;
            spinoOnParkOffLimitRaisingInput.EditValue = tankSettings.OffLimitOnParkRaising;
            spinOnParkOnLimitRaisingInput.EditValue = tankSettings.OnLimitOnParkRaising;

            // Lowering is restored in the same order as raising: type, tolerance, additional
            // limit, limit types, then limit values.
            comboTypeLowering.EditValue = tankSettings.TypeLowering;
            detectionType_EditValueChanged(comboTypeLowering, null);
            spinMinLoweringInput.EditValue = tankSettings.MinimalLowering.ToString();
            tolerantSignLowering_lookUpEdit_LookUpEditValueInput.EditValue = tankSettings.TolerantLoweringSign;
            spinTolerantLoweringInput.EditValue = tankSettings.TolerantLoweringAbsValue;
            spinBackChangesTimeLoweringInput.EditValue = tankSettings.TolerantBackChangeTimeLowering;
            checkContrastLowering.Checked = tankSettings.LoweringContrast;
            checkArchDiffLoweringInput.Checked = tankSettings.IsAdditionalLimitLowering;
            checkArchDiffLoweringInput_CheckedChanged(checkArchDiffLoweringInput, null);

            // Searched in a fresh levels filtration list, by field when the stored type is High
            // and by guid otherwise.
            DesignerParamExpression designerParamExpression2 = tankSettings.AdditionalLimitsExpLoweringIsBaseParam == ParamType.High
                ? ((IEnumerable)Extenders.GetLevelsFiltrationDS(paramsList, (AGInterfaces.IAutoGRAPHShell)baseShellProvider, currParam)).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamField == tankSettings.AdditionalLimitsExpLoweringBaseParamField)
                : ((IEnumerable)Extenders.GetLevelsFiltrationDS(paramsList, (AGInterfaces.IAutoGRAPHShell)baseShellProvider, currParam)).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamGuid == tankSettings.AdditionalLimitsExpLoweringExpressionGuid);
            if (designerParamExpression2 != null)
            {
                limitTypeExpr_AL_Lowering_lookUpEdit.EditValue = designerParamExpression2.ParamGuid;
            }

            // Same rule as for raising: below 3 restore by position, otherwise find the expression
            // by its guid.
            if (tankSettings.LimitTypeIndexInMovingLowering < 3)
                limitTypeIndexinMov_LimitExpr_LoweringInput.SelectedIndex = tankSettings.LimitTypeIndexInMovingLowering;
            else
            {
                DesignerParamExpression _this = expressionList.FirstOrDefault(e => e.ParamGuid == tankSettings.LimitTypeExprInMovingLoweringGuid);
                if (_this != null)
                {
                    limitTypeIndexinMov_LimitExpr_LoweringInput.EditValue = i18n.str_Litres + " на интервале " + _this.ExpressionTitle;
                }
            }
            limitTypeIndexinMov_LimitExpr_LoweringInput_SelectedIndexChanged(null, null);

            // As for raising, the on-park fixed part has only two captions.
            if (tankSettings.LimitTypeIndexOnParkLowering < 2)
                limitOnParkLoweringLimitTypeIdx_LimitExprExprInput.SelectedIndex = tankSettings.LimitTypeIndexOnParkLowering;
            else
            {
                DesignerParamExpression _this = expressionList.FirstOrDefault(e => e.ParamGuid == tankSettings.LimitTypeExprOnParkLoweringGuid);
                if (_this != null)
                {
                    limitOnParkLoweringLimitTypeIdx_LimitExprExprInput.EditValue = i18n.str_Litres + " на интервале " + _this.ExpressionTitle;
                }
            }
            limitOnParkLoweringLimitTypeIdx_LimitExprExprInput_SelectedIndexChanged(null, null);

            offLimitLoweringInput.EditValue = tankSettings.OffLimitInMovingLowering;
            onLimitLoweringInput.EditValue = tankSettings.OnLimitInMovingLowering;
            onParkOffLimitLoweringInput.EditValue = tankSettings.OffLimitOnParkLowering;
            onParkOnLimitLoweringInput.EditValue = tankSettings.OnLimitOnParkLowering;
        }

        #endregion Methods

        #region Events handling        

        /// <summary>
        /// When additional limits for raising are on, the source lookup is enabled and the on-limit
        /// labels and spins are shown; both off and on labels follow the check.
        /// </summary>
        private void checkAdditArchDiffRaisingEnable_CheckedChanged(object sender, EventArgs e)
        {
            limitTypeExprInput.Enabled = checkAdditArchDiffRaisingEnable.Checked;

            // The off-limit spins are not affected here; their enabled state comes from the
            // limit-type handlers below.
            labelRaisingOnLimit.Visible = labelRaisingOffLimit.Visible = checkAdditArchDiffRaisingEnable.Checked;
            spinOnParkOnLimitRaisingInput.Visible = onLimitRaisingInput.Visible = checkAdditArchDiffRaisingEnable.Checked;
        }

        /// <summary>
        /// The lowering counterpart of the raising handler above, driven by
        /// checkArchDiffLoweringInput.
        /// </summary>
        private void checkArchDiffLoweringInput_CheckedChanged(object sender, EventArgs e)
        {
            limitTypeExpr_AL_Lowering_lookUpEdit.Enabled = checkArchDiffLoweringInput.Checked;

            labelLoweringOnLimit.Visible = labelLoweringOffLimit.Visible = checkArchDiffLoweringInput.Checked;
            onParkOnLimitLoweringInput.Visible = onLimitLoweringInput.Visible = checkArchDiffLoweringInput.Checked;
        }

        /// <summary>
        /// Index 0 is the none entry, so the in-moving raising off and on limits can be edited only
        /// when a limit type is chosen.
        /// </summary>
        private void limitTypeIndexInMov_LimitExprExprInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            offLimitRaisingInput.Enabled = onLimitRaisingInput.Enabled = limitTypeIndexInMov_LimitExprExprInput.SelectedIndex != 0;
        }

        /// <summary>
        /// Same rule for the on-park raising row.
        /// </summary>
        private void limitOnParkRaisingLimitTypeIdx_LimitExprExprInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            spinoOnParkOffLimitRaisingInput.Enabled = spinOnParkOnLimitRaisingInput.Enabled = limitOnParkRaisingLimitTypeIdx_LimitExprExprInput.SelectedIndex != 0;
        }

        /// <summary>
        /// Same rule for the in-moving lowering row.
        /// </summary>
        private void limitTypeIndexinMov_LimitExpr_LoweringInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            offLimitLoweringInput.Enabled = onLimitLoweringInput.Enabled = limitTypeIndexinMov_LimitExpr_LoweringInput.SelectedIndex != 0;
        }

        /// <summary>
        /// Same rule for the on-park lowering row.
        /// </summary>
        private void limitOnParkLoweringLimitTypeIdx_LimitExprExprInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            onParkOffLimitLoweringInput.Enabled = onParkOnLimitLoweringInput.Enabled = limitOnParkLoweringLimitTypeIdx_LimitExprExprInput.SelectedIndex != 0;
        }

        #endregion Events

        /// <summary>
        /// Disposes the components container when it exists, then lets the base class release the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Designer-created controls follow. Raising and lowering each have a type panel, a
        /// tolerance panel and a limits panel inside a group box.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelRaisingTolerance;
        /// <summary>
        /// Tolerance spins for raising and lowering allow 0 to 20 and start at 0.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinTolerantRaisingInput;
        private DevExpress.XtraEditors.LabelControl labelTolerantRaising;
        private DevExpress.XtraEditors.LabelControl labelMinRaising;
        private DevExpress.XtraEditors.LookUpEdit comboTypeRaising;
        private DevExpress.XtraEditors.PanelControl panelRaisingLimits;
        private DevExpress.XtraEditors.PanelControl panelRaisingType;
        private DevExpress.XtraEditors.LabelControl labelRaisingLimitType;
        private DevExpress.XtraEditors.LabelControl labelRaisingOnLimit;
        private DevExpress.XtraEditors.LabelControl labelRaisingOffLimit;
        private DevExpress.XtraEditors.LabelControl labelRaisingOnPark;
        private DevExpress.XtraEditors.LabelControl labelRaisingInMoving;
        /// <summary>
        /// The four limit spins of each half start at 1000, accept up to 9999999 and start disabled
        /// until a limit type other than none is chosen.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinOnParkOnLimitRaisingInput;
        private DevExpress.XtraEditors.SpinEdit onLimitRaisingInput;
        private DevExpress.XtraEditors.SpinEdit spinoOnParkOffLimitRaisingInput;
        private DevExpress.XtraEditors.SpinEdit offLimitRaisingInput;
        private DevExpress.XtraEditors.LookUpEdit limitTypeExprInput;
        private DevExpress.XtraEditors.CheckEdit checkAdditArchDiffRaisingEnable;
        private DevExpress.XtraEditors.PanelControl panelLoweringLimits;
        private DevExpress.XtraEditors.LookUpEdit limitTypeExpr_AL_Lowering_lookUpEdit;
        private DevExpress.XtraEditors.CheckEdit checkArchDiffLoweringInput;
        private DevExpress.XtraEditors.SpinEdit onParkOnLimitLoweringInput;
        private DevExpress.XtraEditors.SpinEdit onLimitLoweringInput;
        private DevExpress.XtraEditors.SpinEdit onParkOffLimitLoweringInput;
        private DevExpress.XtraEditors.SpinEdit offLimitLoweringInput;
        private DevExpress.XtraEditors.LabelControl labelLoweringOnLimit;
        private DevExpress.XtraEditors.LabelControl labelLoweringOffLimit;
        private DevExpress.XtraEditors.LabelControl labelLoweringOnPark;
        private DevExpress.XtraEditors.LabelControl labelLoweringInMoving;
        private DevExpress.XtraEditors.LabelControl labelLoweringLimitType;
        private DevExpress.XtraEditors.PanelControl panelLoweringTolerance;
        private DevExpress.XtraEditors.SpinEdit spinTolerantLoweringInput;
        private DevExpress.XtraEditors.LabelControl labelTolerantLowering;
        private DevExpress.XtraEditors.PanelControl panelLoweringType;
        private DevExpress.XtraEditors.LookUpEdit comboTypeLowering;
        private DevExpress.XtraEditors.LabelControl labelMinLowering;
        /// <summary>
        /// The in-moving combos get the full caption list and the on-park combos the shorter one;
        /// text editing is turned off, so the value is always a listed caption.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit limitTypeIndexInMov_LimitExprExprInput;
        private DevExpress.XtraEditors.ComboBoxEdit limitOnParkRaisingLimitTypeIdx_LimitExprExprInput;
        private DevExpress.XtraEditors.ComboBoxEdit limitTypeIndexinMov_LimitExpr_LoweringInput;
        private DevExpress.XtraEditors.ComboBoxEdit limitOnParkLoweringLimitTypeIdx_LimitExprExprInput;
        /// <summary>
        /// Minimum change spins start at 5 and begin hidden together with their labels.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinMinRaisingInput;
        private DevExpress.XtraEditors.SpinEdit spinMinLoweringInput;
        private DevExpress.XtraEditors.LabelControl labelTank;
        private DevExpress.XtraEditors.LabelControl limitVolumeLable_lbl;
        /// <summary>
        /// Both radios share RadioGroupIndex 0, so they act as one pair; only
        /// checkPresentDataAsFuelUp is read back into the settings.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit barrelModeRb;
        private DevExpress.XtraEditors.CheckEdit checkPresentDataAsFuelUp;
        private DevExpress.XtraEditors.LabelControl labelPresentData;
        /// <summary>
        /// Tank volume editor: integer only, range 1 to 9999999. It is shown only for tanks that
        /// are not tank trucks.
        /// </summary>
        private ValueOrReestrPopupContainer limitVolumeVoRP_plwavorrWC;
        private DevExpress.XtraEditors.CheckEdit checkContrastRaising;
        private DevExpress.XtraEditors.CheckEdit checkContrastLowering;
        private DevExpress.XtraEditors.GroupControl groupLowering;
        private DevExpress.XtraEditors.GroupControl groupRaising;
        private DevExpress.XtraEditors.XtraScrollableControl scrollSettings;
        private DevExpress.XtraEditors.LookUpEdit tolerantSignRaising_lookUpEdit_LookUpEditValueInput;
        private DevExpress.XtraEditors.LabelControl labelTolerantRaisingUnit;
        private DevExpress.XtraEditors.LabelControl labelTolerantLoweringUnit;
        private DevExpress.XtraEditors.LookUpEdit tolerantSignLowering_lookUpEdit_LookUpEditValueInput;
        private DevExpress.XtraEditors.LabelControl labelMinLoweringUnit;
        private DevExpress.XtraEditors.LabelControl labelMinRaisingUnit;
        /// <summary>
        /// Back-change time spins allow 10 to 600, with at most three digits, and start at 600.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinBackChangesTimeInput;
        private DevExpress.XtraEditors.LabelControl labelBackChangesTimeRaising;
        private DevExpress.XtraEditors.SpinEdit spinBackChangesTimeLoweringInput;
        private DevExpress.XtraEditors.LabelControl labelBackChangesTimeLowering;

        /// <summary>
        /// Builds the layout. The BeginInit and SuspendLayout calls at the start are paired with
        /// EndInit and ResumeLayout at the end, so properties are applied together. The inherited
        /// left and main panels are hidden. The scroll area docks the raising group above the
        /// lowering group. Tolerance and limits panels start hidden, and the editors are wired to
        /// the change handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelRaisingLimits = new DevExpress.XtraEditors.PanelControl();
            this.limitTypeExprInput = new DevExpress.XtraEditors.LookUpEdit();
            this.checkAdditArchDiffRaisingEnable = new DevExpress.XtraEditors.CheckEdit();
            this.spinOnParkOnLimitRaisingInput = new DevExpress.XtraEditors.SpinEdit();
            this.onLimitRaisingInput = new DevExpress.XtraEditors.SpinEdit();
            this.spinoOnParkOffLimitRaisingInput = new DevExpress.XtraEditors.SpinEdit();
            this.offLimitRaisingInput = new DevExpress.XtraEditors.SpinEdit();
            this.labelRaisingOnLimit = new DevExpress.XtraEditors.LabelControl();
            this.labelRaisingOffLimit = new DevExpress.XtraEditors.LabelControl();
            this.labelRaisingOnPark = new DevExpress.XtraEditors.LabelControl();
            this.labelRaisingInMoving = new DevExpress.XtraEditors.LabelControl();
            this.labelRaisingLimitType = new DevExpress.XtraEditors.LabelControl();
            this.limitTypeIndexInMov_LimitExprExprInput = new DevExpress.XtraEditors.ComboBoxEdit();
            this.limitOnParkRaisingLimitTypeIdx_LimitExprExprInput = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelRaisingTolerance = new DevExpress.XtraEditors.PanelControl();
            this.spinBackChangesTimeInput = new DevExpress.XtraEditors.SpinEdit();
            this.labelBackChangesTimeRaising = new DevExpress.XtraEditors.LabelControl();
            this.labelTolerantRaisingUnit = new DevExpress.XtraEditors.LabelControl();
            this.tolerantSignRaising_lookUpEdit_LookUpEditValueInput = new DevExpress.XtraEditors.LookUpEdit();
            this.checkContrastRaising = new DevExpress.XtraEditors.CheckEdit();
            this.spinTolerantRaisingInput = new DevExpress.XtraEditors.SpinEdit();
            this.labelTolerantRaising = new DevExpress.XtraEditors.LabelControl();
            this.panelRaisingType = new DevExpress.XtraEditors.PanelControl();
            this.labelMinRaisingUnit = new DevExpress.XtraEditors.LabelControl();
            this.comboTypeRaising = new DevExpress.XtraEditors.LookUpEdit();
            this.spinMinRaisingInput = new DevExpress.XtraEditors.SpinEdit();
            this.labelMinRaising = new DevExpress.XtraEditors.LabelControl();
            this.panelLoweringLimits = new DevExpress.XtraEditors.PanelControl();
            this.limitTypeExpr_AL_Lowering_lookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.checkArchDiffLoweringInput = new DevExpress.XtraEditors.CheckEdit();
            this.onParkOnLimitLoweringInput = new DevExpress.XtraEditors.SpinEdit();
            this.onLimitLoweringInput = new DevExpress.XtraEditors.SpinEdit();
            this.onParkOffLimitLoweringInput = new DevExpress.XtraEditors.SpinEdit();
            this.offLimitLoweringInput = new DevExpress.XtraEditors.SpinEdit();
            this.labelLoweringOnLimit = new DevExpress.XtraEditors.LabelControl();
            this.labelLoweringOffLimit = new DevExpress.XtraEditors.LabelControl();
            this.labelLoweringOnPark = new DevExpress.XtraEditors.LabelControl();
            this.labelLoweringInMoving = new DevExpress.XtraEditors.LabelControl();
            this.labelLoweringLimitType = new DevExpress.XtraEditors.LabelControl();
            this.limitTypeIndexinMov_LimitExpr_LoweringInput = new DevExpress.XtraEditors.ComboBoxEdit();
            this.limitOnParkLoweringLimitTypeIdx_LimitExprExprInput = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelLoweringTolerance = new DevExpress.XtraEditors.PanelControl();
            this.spinBackChangesTimeLoweringInput = new DevExpress.XtraEditors.SpinEdit();
            this.labelBackChangesTimeLowering = new DevExpress.XtraEditors.LabelControl();
            this.tolerantSignLowering_lookUpEdit_LookUpEditValueInput = new DevExpress.XtraEditors.LookUpEdit();
            this.labelTolerantLoweringUnit = new DevExpress.XtraEditors.LabelControl();
            this.checkContrastLowering = new DevExpress.XtraEditors.CheckEdit();
            this.spinTolerantLoweringInput = new DevExpress.XtraEditors.SpinEdit();
            this.labelTolerantLowering = new DevExpress.XtraEditors.LabelControl();
            this.panelLoweringType = new DevExpress.XtraEditors.PanelControl();
            this.labelMinLoweringUnit = new DevExpress.XtraEditors.LabelControl();
            this.comboTypeLowering = new DevExpress.XtraEditors.LookUpEdit();
            this.labelMinLowering = new DevExpress.XtraEditors.LabelControl();
            this.spinMinLoweringInput = new DevExpress.XtraEditors.SpinEdit();
            this.labelTank = new DevExpress.XtraEditors.LabelControl();
            this.limitVolumeLable_lbl = new DevExpress.XtraEditors.LabelControl();
            this.checkPresentDataAsFuelUp = new DevExpress.XtraEditors.CheckEdit();
            this.barrelModeRb = new DevExpress.XtraEditors.CheckEdit();
            this.labelPresentData = new DevExpress.XtraEditors.LabelControl();
            this.limitVolumeVoRP_plwavorrWC = new ValueOrReestrPopupContainer();
            this.groupLowering = new DevExpress.XtraEditors.GroupControl();
            this.groupRaising = new DevExpress.XtraEditors.GroupControl();
            this.scrollSettings = new DevExpress.XtraEditors.XtraScrollableControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRaisingLimits)).BeginInit();
            this.panelRaisingLimits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.limitTypeExprInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAdditArchDiffRaisingEnable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinOnParkOnLimitRaisingInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.onLimitRaisingInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinoOnParkOffLimitRaisingInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offLimitRaisingInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitTypeIndexInMov_LimitExprExprInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitOnParkRaisingLimitTypeIdx_LimitExprExprInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRaisingTolerance)).BeginInit();
            this.panelRaisingTolerance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinBackChangesTimeInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tolerantSignRaising_lookUpEdit_LookUpEditValueInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkContrastRaising.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTolerantRaisingInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRaisingType)).BeginInit();
            this.panelRaisingType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboTypeRaising.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMinRaisingInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLoweringLimits)).BeginInit();
            this.panelLoweringLimits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.limitTypeExpr_AL_Lowering_lookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkArchDiffLoweringInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.onParkOnLimitLoweringInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.onLimitLoweringInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.onParkOffLimitLoweringInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offLimitLoweringInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitTypeIndexinMov_LimitExpr_LoweringInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitOnParkLoweringLimitTypeIdx_LimitExprExprInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLoweringTolerance)).BeginInit();
            this.panelLoweringTolerance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinBackChangesTimeLoweringInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tolerantSignLowering_lookUpEdit_LookUpEditValueInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkContrastLowering.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTolerantLoweringInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLoweringType)).BeginInit();
            this.panelLoweringType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboTypeLowering.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMinLoweringInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkPresentDataAsFuelUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barrelModeRb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitVolumeVoRP_plwavorrWC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLowering)).BeginInit();
            this.groupLowering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupRaising)).BeginInit();
            this.groupRaising.SuspendLayout();
            this.scrollSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Size = new System.Drawing.Size(92, 581);
            this.panelLeft.Visible = false;
            // 
            // panelBaseParam
            // 
            this.panelBaseParam.Controls.Add(this.scrollSettings);
            this.panelBaseParam.Controls.Add(this.limitVolumeVoRP_plwavorrWC);
            this.panelBaseParam.Controls.Add(this.checkPresentDataAsFuelUp);
            this.panelBaseParam.Controls.Add(this.limitVolumeLable_lbl);
            this.panelBaseParam.Controls.Add(this.labelTank);
            this.panelBaseParam.Controls.Add(this.labelPresentData);
            this.panelBaseParam.Controls.Add(this.barrelModeRb);
            this.panelBaseParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBaseParam.Size = new System.Drawing.Size(644, 581);
            this.panelBaseParam.Controls.SetChildIndex(this.lblDataSource, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.barrelModeRb, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.labelPresentData, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.labelTank, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.limitVolumeLable_lbl, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.checkPresentDataAsFuelUp, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.limitVolumeVoRP_plwavorrWC, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.ContainerEditParam, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.scrollSettings, 0);
            // 
            // panelMain
            // 
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelMain.Location = new System.Drawing.Point(715, 0);
            this.panelMain.Size = new System.Drawing.Size(21, 581);
            this.panelMain.Visible = false;
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ContainerEditParam.Location = new System.Drawing.Point(6, 30);
            this.ContainerEditParam.Size = new System.Drawing.Size(352, 20);
            // 
            // lblDataSource
            // 
            this.lblDataSource.Visible = false;
            // 
            // panelRaisingLimits
            // 
            this.panelRaisingLimits.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelRaisingLimits.Controls.Add(this.limitTypeExprInput);
            this.panelRaisingLimits.Controls.Add(this.checkAdditArchDiffRaisingEnable);
            this.panelRaisingLimits.Controls.Add(this.spinOnParkOnLimitRaisingInput);
            this.panelRaisingLimits.Controls.Add(this.onLimitRaisingInput);
            this.panelRaisingLimits.Controls.Add(this.spinoOnParkOffLimitRaisingInput);
            this.panelRaisingLimits.Controls.Add(this.offLimitRaisingInput);
            this.panelRaisingLimits.Controls.Add(this.labelRaisingOnLimit);
            this.panelRaisingLimits.Controls.Add(this.labelRaisingOffLimit);
            this.panelRaisingLimits.Controls.Add(this.labelRaisingOnPark);
            this.panelRaisingLimits.Controls.Add(this.labelRaisingInMoving);
            this.panelRaisingLimits.Controls.Add(this.labelRaisingLimitType);
            this.panelRaisingLimits.Controls.Add(this.limitTypeIndexInMov_LimitExprExprInput);
            this.panelRaisingLimits.Controls.Add(this.limitOnParkRaisingLimitTypeIdx_LimitExprExprInput);
            this.panelRaisingLimits.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRaisingLimits.Location = new System.Drawing.Point(2, 127);
            this.panelRaisingLimits.Margin = new System.Windows.Forms.Padding(0);
            this.panelRaisingLimits.Name = StringResolver.Decode("", 59587);
            this.panelRaisingLimits.Size = new System.Drawing.Size(634, 105);
            this.panelRaisingLimits.TabIndex = 7;
            this.panelRaisingLimits.Visible = false;
            // 
            // limitTypeExprInput
            // 
            this.limitTypeExprInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.limitTypeExprInput.Enabled = false;
            this.limitTypeExprInput.Location = new System.Drawing.Point(177, 1);
            this.limitTypeExprInput.Name = StringResolver.Decode("", 58029);
            this.limitTypeExprInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.limitTypeExprInput.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringResolver.Decode("", 60299), StringResolver.Decode("", 60299))});
            this.limitTypeExprInput.Properties.DisplayMember = StringResolver.Decode("", 60299);
            this.limitTypeExprInput.Properties.NullText = "";
            this.limitTypeExprInput.Properties.ShowFooter = false;
            this.limitTypeExprInput.Properties.ShowHeader = false;
            this.limitTypeExprInput.Properties.ShowLines = false;
            this.limitTypeExprInput.Properties.ValueMember = StringResolver.Decode("", 59158);
            this.limitTypeExprInput.Size = new System.Drawing.Size(444, 20);
            this.limitTypeExprInput.TabIndex = 12;
            // 
            // checkAdditArchDiffRaisingEnable
            // 
            this.checkAdditArchDiffRaisingEnable.Location = new System.Drawing.Point(10, 1);
            this.checkAdditArchDiffRaisingEnable.Name = StringResolver.Decode("", 61055);
            this.checkAdditArchDiffRaisingEnable.Properties.Caption = StringResolver.Decode("", 57449);
            this.checkAdditArchDiffRaisingEnable.Size = new System.Drawing.Size(173, 19);
            this.checkAdditArchDiffRaisingEnable.TabIndex = 11;
            this.checkAdditArchDiffRaisingEnable.CheckedChanged += new System.EventHandler(this.checkAdditArchDiffRaisingEnable_CheckedChanged);
            // 
            // spinOnParkOnLimitRaisingInput
            // 
            this.spinOnParkOnLimitRaisingInput.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spinOnParkOnLimitRaisingInput.Enabled = false;
            this.spinOnParkOnLimitRaisingInput.Location = new System.Drawing.Point(244, 70);
            this.spinOnParkOnLimitRaisingInput.Margin = new System.Windows.Forms.Padding(0);
            this.spinOnParkOnLimitRaisingInput.Name = StringResolver.Decode("", 62519);
            this.spinOnParkOnLimitRaisingInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinOnParkOnLimitRaisingInput.Properties.Mask.EditMask = StringResolver.Decode("", 58259);
            this.spinOnParkOnLimitRaisingInput.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinOnParkOnLimitRaisingInput.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.spinOnParkOnLimitRaisingInput.Size = new System.Drawing.Size(63, 20);
            this.spinOnParkOnLimitRaisingInput.TabIndex = 10;
            this.spinOnParkOnLimitRaisingInput.Visible = false;
            // 
            // onLimitRaisingInput
            // 
            this.onLimitRaisingInput.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.onLimitRaisingInput.Enabled = false;
            this.onLimitRaisingInput.Location = new System.Drawing.Point(244, 46);
            this.onLimitRaisingInput.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.onLimitRaisingInput.Name = StringResolver.Decode("", 60504);
            this.onLimitRaisingInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.onLimitRaisingInput.Properties.Mask.EditMask = StringResolver.Decode("", 58259);
            this.onLimitRaisingInput.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.onLimitRaisingInput.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.onLimitRaisingInput.Size = new System.Drawing.Size(63, 20);
            this.onLimitRaisingInput.TabIndex = 9;
            this.onLimitRaisingInput.Visible = false;
            // 
            // spinoOnParkOffLimitRaisingInput
            // 
            this.spinoOnParkOffLimitRaisingInput.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spinoOnParkOffLimitRaisingInput.Enabled = false;
            this.spinoOnParkOffLimitRaisingInput.Location = new System.Drawing.Point(177, 70);
            this.spinoOnParkOffLimitRaisingInput.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.spinoOnParkOffLimitRaisingInput.Name = StringResolver.Decode("", 63484);
            this.spinoOnParkOffLimitRaisingInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinoOnParkOffLimitRaisingInput.Properties.Mask.EditMask = StringResolver.Decode("", 58259);
            this.spinoOnParkOffLimitRaisingInput.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinoOnParkOffLimitRaisingInput.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.spinoOnParkOffLimitRaisingInput.Size = new System.Drawing.Size(63, 20);
            this.spinoOnParkOffLimitRaisingInput.TabIndex = 8;
            // 
            // offLimitRaisingInput
            // 
            this.offLimitRaisingInput.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.offLimitRaisingInput.Enabled = false;
            this.offLimitRaisingInput.Location = new System.Drawing.Point(177, 46);
            this.offLimitRaisingInput.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.offLimitRaisingInput.Name = StringResolver.Decode("", 59866);
            this.offLimitRaisingInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.offLimitRaisingInput.Properties.Mask.EditMask = StringResolver.Decode("", 58259);
            this.offLimitRaisingInput.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.offLimitRaisingInput.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.offLimitRaisingInput.Size = new System.Drawing.Size(63, 20);
            this.offLimitRaisingInput.TabIndex = 2;
            // 
            // labelRaisingOnLimit
            // 
            this.labelRaisingOnLimit.Location = new System.Drawing.Point(244, 27);
            this.labelRaisingOnLimit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelRaisingOnLimit.Name = StringResolver.Decode("", 57680);
            this.labelRaisingOnLimit.Size = new System.Drawing.Size(18, 13);
            this.labelRaisingOnLimit.TabIndex = 5;
            this.labelRaisingOnLimit.Text = StringResolver.Decode("", 62140);
            this.labelRaisingOnLimit.Visible = false;
            // 
            // labelRaisingOffLimit
            // 
            this.labelRaisingOffLimit.Location = new System.Drawing.Point(177, 27);
            this.labelRaisingOffLimit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelRaisingOffLimit.Name = StringResolver.Decode("", 63635);
            this.labelRaisingOffLimit.Size = new System.Drawing.Size(20, 13);
            this.labelRaisingOffLimit.TabIndex = 4;
            this.labelRaisingOffLimit.Text = StringResolver.Decode("", 61940);
            this.labelRaisingOffLimit.Visible = false;
            // 
            // labelRaisingOnPark
            // 
            this.labelRaisingOnPark.Location = new System.Drawing.Point(10, 73);
            this.labelRaisingOnPark.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelRaisingOnPark.Name = StringResolver.Decode("", 60917);
            this.labelRaisingOnPark.Size = new System.Drawing.Size(42, 13);
            this.labelRaisingOnPark.TabIndex = 3;
            this.labelRaisingOnPark.Text = StringResolver.Decode("", 60968);
            // 
            // labelRaisingInMoving
            // 
            this.labelRaisingInMoving.Location = new System.Drawing.Point(10, 49);
            this.labelRaisingInMoving.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelRaisingInMoving.Name = StringResolver.Decode("", 59077);
            this.labelRaisingInMoving.Size = new System.Drawing.Size(51, 13);
            this.labelRaisingInMoving.TabIndex = 2;
            this.labelRaisingInMoving.Text = StringResolver.Decode("", 60296);
            // 
            // labelRaisingLimitType
            // 
            this.labelRaisingLimitType.Location = new System.Drawing.Point(66, 27);
            this.labelRaisingLimitType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelRaisingLimitType.Name = StringResolver.Decode("", 62220);
            this.labelRaisingLimitType.Size = new System.Drawing.Size(59, 13);
            this.labelRaisingLimitType.TabIndex = 1;
            this.labelRaisingLimitType.Text = StringResolver.Decode("", 60771);
            // 
            // limitTypeIndexInMov_LimitExprExprInput
            // 
            this.limitTypeIndexInMov_LimitExprExprInput.Location = new System.Drawing.Point(66, 46);
            this.limitTypeIndexInMov_LimitExprExprInput.Margin = new System.Windows.Forms.Padding(0, 0, 9, 4);
            this.limitTypeIndexInMov_LimitExprExprInput.Name = StringResolver.Decode("", 63261);
            this.limitTypeIndexInMov_LimitExprExprInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.limitTypeIndexInMov_LimitExprExprInput.Properties.PopupSizeable = true;
            this.limitTypeIndexInMov_LimitExprExprInput.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.limitTypeIndexInMov_LimitExprExprInput.Size = new System.Drawing.Size(102, 20);
            this.limitTypeIndexInMov_LimitExprExprInput.TabIndex = 6;
            this.limitTypeIndexInMov_LimitExprExprInput.SelectedIndexChanged += new System.EventHandler(this.limitTypeIndexInMov_LimitExprExprInput_SelectedIndexChanged);
            // 
            // limitOnParkRaisingLimitTypeIdx_LimitExprExprInput
            // 
            this.limitOnParkRaisingLimitTypeIdx_LimitExprExprInput.Location = new System.Drawing.Point(66, 70);
            this.limitOnParkRaisingLimitTypeIdx_LimitExprExprInput.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
            this.limitOnParkRaisingLimitTypeIdx_LimitExprExprInput.Name = StringResolver.Decode("", 62005);
            this.limitOnParkRaisingLimitTypeIdx_LimitExprExprInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.limitOnParkRaisingLimitTypeIdx_LimitExprExprInput.Properties.PopupSizeable = true;
            this.limitOnParkRaisingLimitTypeIdx_LimitExprExprInput.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.limitOnParkRaisingLimitTypeIdx_LimitExprExprInput.Size = new System.Drawing.Size(102, 20);
            this.limitOnParkRaisingLimitTypeIdx_LimitExprExprInput.TabIndex = 7;
            this.limitOnParkRaisingLimitTypeIdx_LimitExprExprInput.SelectedIndexChanged += new System.EventHandler(this.limitOnParkRaisingLimitTypeIdx_LimitExprExprInput_SelectedIndexChanged);
            // 
            // panelRaisingTolerance
            // 
            this.panelRaisingTolerance.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelRaisingTolerance.Controls.Add(this.spinBackChangesTimeInput);
            this.panelRaisingTolerance.Controls.Add(this.labelBackChangesTimeRaising);
            this.panelRaisingTolerance.Controls.Add(this.labelTolerantRaisingUnit);
            this.panelRaisingTolerance.Controls.Add(this.tolerantSignRaising_lookUpEdit_LookUpEditValueInput);
            this.panelRaisingTolerance.Controls.Add(this.checkContrastRaising);
            this.panelRaisingTolerance.Controls.Add(this.spinTolerantRaisingInput);
            this.panelRaisingTolerance.Controls.Add(this.labelTolerantRaising);
            this.panelRaisingTolerance.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRaisingTolerance.Location = new System.Drawing.Point(2, 78);
            this.panelRaisingTolerance.Margin = new System.Windows.Forms.Padding(0);
            this.panelRaisingTolerance.Name = StringResolver.Decode("", 57510);
            this.panelRaisingTolerance.Size = new System.Drawing.Size(634, 49);
            this.panelRaisingTolerance.TabIndex = 5;
            this.panelRaisingTolerance.Visible = false;
            // 
            // spinBackChangesTimeInput
            // 
            this.spinBackChangesTimeInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinBackChangesTimeInput.EditValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.spinBackChangesTimeInput.Location = new System.Drawing.Point(567, 1);
            this.spinBackChangesTimeInput.Margin = new System.Windows.Forms.Padding(0);
            this.spinBackChangesTimeInput.Name = StringResolver.Decode("", 58698);
            this.spinBackChangesTimeInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinBackChangesTimeInput.Properties.Mask.EditMask = StringResolver.Decode("", 58259);
            this.spinBackChangesTimeInput.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinBackChangesTimeInput.Properties.MaxLength = 3;
            this.spinBackChangesTimeInput.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.spinBackChangesTimeInput.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinBackChangesTimeInput.Size = new System.Drawing.Size(54, 20);
            this.spinBackChangesTimeInput.TabIndex = 16;
            // 
            // labelBackChangesTimeRaising
            // 
            this.labelBackChangesTimeRaising.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelBackChangesTimeRaising.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelBackChangesTimeRaising.Location = new System.Drawing.Point(517, 1);
            this.labelBackChangesTimeRaising.Margin = new System.Windows.Forms.Padding(8, 0, 0, 4);
            this.labelBackChangesTimeRaising.Name = StringResolver.Decode("", 60750);
            this.labelBackChangesTimeRaising.Size = new System.Drawing.Size(50, 20);
            this.labelBackChangesTimeRaising.TabIndex = 15;
            this.labelBackChangesTimeRaising.Text = StringResolver.Decode("", 62511);
            // 
            // labelTolerantRaisingUnit
            // 
            this.labelTolerantRaisingUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTolerantRaisingUnit.Appearance.Options.UseTextOptions = true;
            this.labelTolerantRaisingUnit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelTolerantRaisingUnit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelTolerantRaisingUnit.Enabled = false;
            this.labelTolerantRaisingUnit.Location = new System.Drawing.Point(437, 1);
            this.labelTolerantRaisingUnit.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.labelTolerantRaisingUnit.Name = StringResolver.Decode("", 60457);
            this.labelTolerantRaisingUnit.Size = new System.Drawing.Size(72, 20);
            this.labelTolerantRaisingUnit.TabIndex = 14;
            // 
            // tolerantSignRaising_lookUpEdit_LookUpEditValueInput
            // 
            this.tolerantSignRaising_lookUpEdit_LookUpEditValueInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tolerantSignRaising_lookUpEdit_LookUpEditValueInput.Location = new System.Drawing.Point(111, 1);
            this.tolerantSignRaising_lookUpEdit_LookUpEditValueInput.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.tolerantSignRaising_lookUpEdit_LookUpEditValueInput.Name = StringResolver.Decode("", 62680);
            this.tolerantSignRaising_lookUpEdit_LookUpEditValueInput.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.tolerantSignRaising_lookUpEdit_LookUpEditValueInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tolerantSignRaising_lookUpEdit_LookUpEditValueInput.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringResolver.Decode("", 61581), StringResolver.Decode("", 63660))});
            this.tolerantSignRaising_lookUpEdit_LookUpEditValueInput.Properties.DisplayMember = StringResolver.Decode("", 61581);
            this.tolerantSignRaising_lookUpEdit_LookUpEditValueInput.Properties.NullText = "";
            this.tolerantSignRaising_lookUpEdit_LookUpEditValueInput.Properties.ShowFooter = false;
            this.tolerantSignRaising_lookUpEdit_LookUpEditValueInput.Properties.ShowHeader = false;
            this.tolerantSignRaising_lookUpEdit_LookUpEditValueInput.Properties.ValueMember = StringResolver.Decode("", 63298);
            this.tolerantSignRaising_lookUpEdit_LookUpEditValueInput.Size = new System.Drawing.Size(242, 20);
            this.tolerantSignRaising_lookUpEdit_LookUpEditValueInput.TabIndex = 13;
            this.tolerantSignRaising_lookUpEdit_LookUpEditValueInput.EditValueChanged += new System.EventHandler(this.raisingTolerance_EditValueChanged);
            // 
            // checkContrastRaising
            // 
            this.checkContrastRaising.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.checkContrastRaising.Location = new System.Drawing.Point(10, 22);
            this.checkContrastRaising.Name = StringResolver.Decode("", 57836);
            this.checkContrastRaising.Properties.Caption = StringResolver.Decode("", 61991);
            this.checkContrastRaising.Size = new System.Drawing.Size(493, 19);
            this.checkContrastRaising.TabIndex = 12;
            // 
            // spinTolerantRaisingInput
            // 
            this.spinTolerantRaisingInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinTolerantRaisingInput.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinTolerantRaisingInput.Location = new System.Drawing.Point(361, 1);
            this.spinTolerantRaisingInput.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.spinTolerantRaisingInput.Name = StringResolver.Decode("", 58872);
            this.spinTolerantRaisingInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinTolerantRaisingInput.Properties.Mask.EditMask = StringResolver.Decode("", 58259);
            this.spinTolerantRaisingInput.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinTolerantRaisingInput.Properties.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.spinTolerantRaisingInput.Size = new System.Drawing.Size(72, 20);
            this.spinTolerantRaisingInput.TabIndex = 1;
            this.spinTolerantRaisingInput.EditValueChanged += new System.EventHandler(this.raisingTolerance_EditValueChanged);
            // 
            // labelTolerantRaising
            // 
            this.labelTolerantRaising.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelTolerantRaising.Location = new System.Drawing.Point(10, 0);
            this.labelTolerantRaising.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelTolerantRaising.Name = StringResolver.Decode("", 62238);
            this.labelTolerantRaising.Size = new System.Drawing.Size(96, 20);
            this.labelTolerantRaising.TabIndex = 0;
            this.labelTolerantRaising.Text = StringResolver.Decode("", 63444);
            // 
            // panelRaisingType
            // 
            this.panelRaisingType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelRaisingType.Controls.Add(this.labelMinRaisingUnit);
            this.panelRaisingType.Controls.Add(this.comboTypeRaising);
            this.panelRaisingType.Controls.Add(this.spinMinRaisingInput);
            this.panelRaisingType.Controls.Add(this.labelMinRaising);
            this.panelRaisingType.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRaisingType.Location = new System.Drawing.Point(2, 20);
            this.panelRaisingType.Name = StringResolver.Decode("", 62426);
            this.panelRaisingType.Size = new System.Drawing.Size(634, 58);
            this.panelRaisingType.TabIndex = 6;
            // 
            // labelMinRaisingUnit
            // 
            this.labelMinRaisingUnit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelMinRaisingUnit.Enabled = false;
            this.labelMinRaisingUnit.Location = new System.Drawing.Point(190, 32);
            this.labelMinRaisingUnit.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.labelMinRaisingUnit.Name = StringResolver.Decode("", 60412);
            this.labelMinRaisingUnit.Size = new System.Drawing.Size(72, 20);
            this.labelMinRaisingUnit.TabIndex = 15;
            this.labelMinRaisingUnit.Visible = false;
            // 
            // comboTypeRaising
            // 
            this.comboTypeRaising.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboTypeRaising.Location = new System.Drawing.Point(10, 8);
            this.comboTypeRaising.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.comboTypeRaising.Name = StringResolver.Decode("", 57430);
            this.comboTypeRaising.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboTypeRaising.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringResolver.Decode("", 61581), StringResolver.Decode("", 63660))});
            this.comboTypeRaising.Properties.DisplayMember = StringResolver.Decode("", 61581);
            this.comboTypeRaising.Properties.NullText = "";
            this.comboTypeRaising.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.comboTypeRaising.Properties.ShowFooter = false;
            this.comboTypeRaising.Properties.ShowHeader = false;
            this.comboTypeRaising.Properties.ValueMember = StringResolver.Decode("", 63298);
            this.comboTypeRaising.Size = new System.Drawing.Size(611, 20);
            this.comboTypeRaising.TabIndex = 3;
            this.comboTypeRaising.EditValueChanged += new System.EventHandler(this.detectionType_EditValueChanged);
            // 
            // spinMinRaisingInput
            // 
            this.spinMinRaisingInput.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinMinRaisingInput.Location = new System.Drawing.Point(111, 32);
            this.spinMinRaisingInput.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.spinMinRaisingInput.Name = StringResolver.Decode("", 59113);
            this.spinMinRaisingInput.Properties.Appearance.Options.UseTextOptions = true;
            this.spinMinRaisingInput.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.spinMinRaisingInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinMinRaisingInput.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinMinRaisingInput.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinMinRaisingInput.Size = new System.Drawing.Size(72, 20);
            this.spinMinRaisingInput.TabIndex = 1;
            this.spinMinRaisingInput.Visible = false;
            this.spinMinRaisingInput.EditValueChanged += new System.EventHandler(this.raisingTolerance_EditValueChanged);
            // 
            // labelMinRaising
            // 
            this.labelMinRaising.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelMinRaising.Location = new System.Drawing.Point(10, 32);
            this.labelMinRaising.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelMinRaising.Name = StringResolver.Decode("", 58316);
            this.labelMinRaising.Size = new System.Drawing.Size(96, 20);
            this.labelMinRaising.TabIndex = 0;
            this.labelMinRaising.Text = StringResolver.Decode("", 63103);
            this.labelMinRaising.Visible = false;
            // 
            // panelLoweringLimits
            // 
            this.panelLoweringLimits.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelLoweringLimits.Controls.Add(this.limitTypeExpr_AL_Lowering_lookUpEdit);
            this.panelLoweringLimits.Controls.Add(this.checkArchDiffLoweringInput);
            this.panelLoweringLimits.Controls.Add(this.onParkOnLimitLoweringInput);
            this.panelLoweringLimits.Controls.Add(this.onLimitLoweringInput);
            this.panelLoweringLimits.Controls.Add(this.onParkOffLimitLoweringInput);
            this.panelLoweringLimits.Controls.Add(this.offLimitLoweringInput);
            this.panelLoweringLimits.Controls.Add(this.labelLoweringOnLimit);
            this.panelLoweringLimits.Controls.Add(this.labelLoweringOffLimit);
            this.panelLoweringLimits.Controls.Add(this.labelLoweringOnPark);
            this.panelLoweringLimits.Controls.Add(this.labelLoweringInMoving);
            this.panelLoweringLimits.Controls.Add(this.labelLoweringLimitType);
            this.panelLoweringLimits.Controls.Add(this.limitTypeIndexinMov_LimitExpr_LoweringInput);
            this.panelLoweringLimits.Controls.Add(this.limitOnParkLoweringLimitTypeIdx_LimitExprExprInput);
            this.panelLoweringLimits.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLoweringLimits.Location = new System.Drawing.Point(2, 127);
            this.panelLoweringLimits.Margin = new System.Windows.Forms.Padding(0);
            this.panelLoweringLimits.Name = StringResolver.Decode("", 59042);
            this.panelLoweringLimits.Size = new System.Drawing.Size(634, 104);
            this.panelLoweringLimits.TabIndex = 10;
            this.panelLoweringLimits.Visible = false;
            // 
            // limitTypeExpr_AL_Lowering_lookUpEdit
            // 
            this.limitTypeExpr_AL_Lowering_lookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.limitTypeExpr_AL_Lowering_lookUpEdit.Enabled = false;
            this.limitTypeExpr_AL_Lowering_lookUpEdit.Location = new System.Drawing.Point(177, 1);
            this.limitTypeExpr_AL_Lowering_lookUpEdit.Name = StringResolver.Decode("", 58440);
            this.limitTypeExpr_AL_Lowering_lookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.limitTypeExpr_AL_Lowering_lookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringResolver.Decode("", 60299), StringResolver.Decode("", 60299))});
            this.limitTypeExpr_AL_Lowering_lookUpEdit.Properties.DisplayMember = StringResolver.Decode("", 60299);
            this.limitTypeExpr_AL_Lowering_lookUpEdit.Properties.NullText = "";
            this.limitTypeExpr_AL_Lowering_lookUpEdit.Properties.ShowFooter = false;
            this.limitTypeExpr_AL_Lowering_lookUpEdit.Properties.ShowHeader = false;
            this.limitTypeExpr_AL_Lowering_lookUpEdit.Properties.ShowLines = false;
            this.limitTypeExpr_AL_Lowering_lookUpEdit.Properties.ValueMember = StringResolver.Decode("", 59158);
            this.limitTypeExpr_AL_Lowering_lookUpEdit.Size = new System.Drawing.Size(444, 20);
            this.limitTypeExpr_AL_Lowering_lookUpEdit.TabIndex = 12;
            // 
            // checkArchDiffLoweringInput
            // 
            this.checkArchDiffLoweringInput.Location = new System.Drawing.Point(10, 1);
            this.checkArchDiffLoweringInput.Name = StringResolver.Decode("", 61621);
            this.checkArchDiffLoweringInput.Properties.Caption = StringResolver.Decode("", 57449);
            this.checkArchDiffLoweringInput.Size = new System.Drawing.Size(147, 19);
            this.checkArchDiffLoweringInput.TabIndex = 11;
            this.checkArchDiffLoweringInput.CheckedChanged += new System.EventHandler(this.checkArchDiffLoweringInput_CheckedChanged);
            // 
            // onParkOnLimitLoweringInput
            // 
            this.onParkOnLimitLoweringInput.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.onParkOnLimitLoweringInput.Enabled = false;
            this.onParkOnLimitLoweringInput.Location = new System.Drawing.Point(244, 70);
            this.onParkOnLimitLoweringInput.Margin = new System.Windows.Forms.Padding(0);
            this.onParkOnLimitLoweringInput.Name = StringResolver.Decode("", 60006);
            this.onParkOnLimitLoweringInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.onParkOnLimitLoweringInput.Properties.Mask.EditMask = StringResolver.Decode("", 58259);
            this.onParkOnLimitLoweringInput.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.onParkOnLimitLoweringInput.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.onParkOnLimitLoweringInput.Size = new System.Drawing.Size(63, 20);
            this.onParkOnLimitLoweringInput.TabIndex = 10;
            this.onParkOnLimitLoweringInput.Visible = false;
            // 
            // onLimitLoweringInput
            // 
            this.onLimitLoweringInput.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.onLimitLoweringInput.Enabled = false;
            this.onLimitLoweringInput.Location = new System.Drawing.Point(244, 46);
            this.onLimitLoweringInput.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.onLimitLoweringInput.Name = StringResolver.Decode("", 59498);
            this.onLimitLoweringInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.onLimitLoweringInput.Properties.Mask.EditMask = StringResolver.Decode("", 58259);
            this.onLimitLoweringInput.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.onLimitLoweringInput.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.onLimitLoweringInput.Size = new System.Drawing.Size(63, 20);
            this.onLimitLoweringInput.TabIndex = 9;
            this.onLimitLoweringInput.Visible = false;
            // 
            // onParkOffLimitLoweringInput
            // 
            this.onParkOffLimitLoweringInput.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.onParkOffLimitLoweringInput.Enabled = false;
            this.onParkOffLimitLoweringInput.Location = new System.Drawing.Point(177, 70);
            this.onParkOffLimitLoweringInput.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.onParkOffLimitLoweringInput.Name = StringResolver.Decode("", 57477);
            this.onParkOffLimitLoweringInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.onParkOffLimitLoweringInput.Properties.Mask.EditMask = StringResolver.Decode("", 58259);
            this.onParkOffLimitLoweringInput.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.onParkOffLimitLoweringInput.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.onParkOffLimitLoweringInput.Size = new System.Drawing.Size(63, 20);
            this.onParkOffLimitLoweringInput.TabIndex = 8;
            // 
            // offLimitLoweringInput
            // 
            this.offLimitLoweringInput.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.offLimitLoweringInput.Enabled = false;
            this.offLimitLoweringInput.Location = new System.Drawing.Point(177, 46);
            this.offLimitLoweringInput.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.offLimitLoweringInput.Name = StringResolver.Decode("", 63369);
            this.offLimitLoweringInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.offLimitLoweringInput.Properties.Mask.EditMask = StringResolver.Decode("", 58259);
            this.offLimitLoweringInput.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.offLimitLoweringInput.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.offLimitLoweringInput.Size = new System.Drawing.Size(63, 20);
            this.offLimitLoweringInput.TabIndex = 2;
            // 
            // labelLoweringOnLimit
            // 
            this.labelLoweringOnLimit.Location = new System.Drawing.Point(244, 27);
            this.labelLoweringOnLimit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelLoweringOnLimit.Name = StringResolver.Decode("", 60437);
            this.labelLoweringOnLimit.Size = new System.Drawing.Size(18, 13);
            this.labelLoweringOnLimit.TabIndex = 5;
            this.labelLoweringOnLimit.Text = StringResolver.Decode("", 62140);
            this.labelLoweringOnLimit.Visible = false;
            // 
            // labelLoweringOffLimit
            // 
            this.labelLoweringOffLimit.Location = new System.Drawing.Point(177, 27);
            this.labelLoweringOffLimit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelLoweringOffLimit.Name = StringResolver.Decode("", 61101);
            this.labelLoweringOffLimit.Size = new System.Drawing.Size(20, 13);
            this.labelLoweringOffLimit.TabIndex = 4;
            this.labelLoweringOffLimit.Text = StringResolver.Decode("", 61940);
            this.labelLoweringOffLimit.Visible = false;
            // 
            // labelLoweringOnPark
            // 
            this.labelLoweringOnPark.Location = new System.Drawing.Point(10, 73);
            this.labelLoweringOnPark.Margin = new System.Windows.Forms.Padding(0);
            this.labelLoweringOnPark.Name = StringResolver.Decode("", 62560);
            this.labelLoweringOnPark.Size = new System.Drawing.Size(42, 13);
            this.labelLoweringOnPark.TabIndex = 3;
            this.labelLoweringOnPark.Text = StringResolver.Decode("", 60968);
            // 
            // labelLoweringInMoving
            // 
            this.labelLoweringInMoving.Location = new System.Drawing.Point(10, 49);
            this.labelLoweringInMoving.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelLoweringInMoving.Name = StringResolver.Decode("", 62025);
            this.labelLoweringInMoving.Size = new System.Drawing.Size(51, 13);
            this.labelLoweringInMoving.TabIndex = 2;
            this.labelLoweringInMoving.Text = StringResolver.Decode("", 60296);
            // 
            // labelLoweringLimitType
            // 
            this.labelLoweringLimitType.Location = new System.Drawing.Point(66, 27);
            this.labelLoweringLimitType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelLoweringLimitType.Name = StringResolver.Decode("", 58087);
            this.labelLoweringLimitType.Size = new System.Drawing.Size(68, 13);
            this.labelLoweringLimitType.TabIndex = 1;
            this.labelLoweringLimitType.Text = StringResolver.Decode("", 57452);
            // 
            // limitTypeIndexinMov_LimitExpr_LoweringInput
            // 
            this.limitTypeIndexinMov_LimitExpr_LoweringInput.Location = new System.Drawing.Point(66, 46);
            this.limitTypeIndexinMov_LimitExpr_LoweringInput.Margin = new System.Windows.Forms.Padding(0, 0, 9, 4);
            this.limitTypeIndexinMov_LimitExpr_LoweringInput.Name = StringResolver.Decode("", 58424);
            this.limitTypeIndexinMov_LimitExpr_LoweringInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.limitTypeIndexinMov_LimitExpr_LoweringInput.Properties.PopupSizeable = true;
            this.limitTypeIndexinMov_LimitExpr_LoweringInput.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.limitTypeIndexinMov_LimitExpr_LoweringInput.Size = new System.Drawing.Size(102, 20);
            this.limitTypeIndexinMov_LimitExpr_LoweringInput.TabIndex = 6;
            this.limitTypeIndexinMov_LimitExpr_LoweringInput.SelectedIndexChanged += new System.EventHandler(this.limitTypeIndexinMov_LimitExpr_LoweringInput_SelectedIndexChanged);
            // 
            // limitOnParkLoweringLimitTypeIdx_LimitExprExprInput
            // 
            this.limitOnParkLoweringLimitTypeIdx_LimitExprExprInput.Location = new System.Drawing.Point(66, 70);
            this.limitOnParkLoweringLimitTypeIdx_LimitExprExprInput.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
            this.limitOnParkLoweringLimitTypeIdx_LimitExprExprInput.Name = StringResolver.Decode("", 62027);
            this.limitOnParkLoweringLimitTypeIdx_LimitExprExprInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.limitOnParkLoweringLimitTypeIdx_LimitExprExprInput.Properties.PopupSizeable = true;
            this.limitOnParkLoweringLimitTypeIdx_LimitExprExprInput.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.limitOnParkLoweringLimitTypeIdx_LimitExprExprInput.Size = new System.Drawing.Size(102, 20);
            this.limitOnParkLoweringLimitTypeIdx_LimitExprExprInput.TabIndex = 7;
            this.limitOnParkLoweringLimitTypeIdx_LimitExprExprInput.SelectedIndexChanged += new System.EventHandler(this.limitOnParkLoweringLimitTypeIdx_LimitExprExprInput_SelectedIndexChanged);
            // 
            // panelLoweringTolerance
            // 
            this.panelLoweringTolerance.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelLoweringTolerance.Controls.Add(this.spinBackChangesTimeLoweringInput);
            this.panelLoweringTolerance.Controls.Add(this.labelBackChangesTimeLowering);
            this.panelLoweringTolerance.Controls.Add(this.tolerantSignLowering_lookUpEdit_LookUpEditValueInput);
            this.panelLoweringTolerance.Controls.Add(this.labelTolerantLoweringUnit);
            this.panelLoweringTolerance.Controls.Add(this.checkContrastLowering);
            this.panelLoweringTolerance.Controls.Add(this.spinTolerantLoweringInput);
            this.panelLoweringTolerance.Controls.Add(this.labelTolerantLowering);
            this.panelLoweringTolerance.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLoweringTolerance.Location = new System.Drawing.Point(2, 78);
            this.panelLoweringTolerance.Margin = new System.Windows.Forms.Padding(0);
            this.panelLoweringTolerance.Name = StringResolver.Decode("", 63682);
            this.panelLoweringTolerance.Size = new System.Drawing.Size(634, 49);
            this.panelLoweringTolerance.TabIndex = 8;
            this.panelLoweringTolerance.Visible = false;
            // 
            // spinBackChangesTimeLoweringInput
            // 
            this.spinBackChangesTimeLoweringInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinBackChangesTimeLoweringInput.EditValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.spinBackChangesTimeLoweringInput.Location = new System.Drawing.Point(567, 1);
            this.spinBackChangesTimeLoweringInput.Margin = new System.Windows.Forms.Padding(0);
            this.spinBackChangesTimeLoweringInput.Name = StringResolver.Decode("", 58807);
            this.spinBackChangesTimeLoweringInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinBackChangesTimeLoweringInput.Properties.Mask.EditMask = StringResolver.Decode("", 58259);
            this.spinBackChangesTimeLoweringInput.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinBackChangesTimeLoweringInput.Properties.MaxLength = 3;
            this.spinBackChangesTimeLoweringInput.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.spinBackChangesTimeLoweringInput.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinBackChangesTimeLoweringInput.Size = new System.Drawing.Size(54, 20);
            this.spinBackChangesTimeLoweringInput.TabIndex = 17;
            // 
            // labelBackChangesTimeLowering
            // 
            this.labelBackChangesTimeLowering.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelBackChangesTimeLowering.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelBackChangesTimeLowering.Location = new System.Drawing.Point(517, 1);
            this.labelBackChangesTimeLowering.Margin = new System.Windows.Forms.Padding(8, 0, 0, 4);
            this.labelBackChangesTimeLowering.Name = StringResolver.Decode("", 60275);
            this.labelBackChangesTimeLowering.Size = new System.Drawing.Size(50, 20);
            this.labelBackChangesTimeLowering.TabIndex = 16;
            this.labelBackChangesTimeLowering.Text = StringResolver.Decode("", 62511);
            // 
            // tolerantSignLowering_lookUpEdit_LookUpEditValueInput
            // 
            this.tolerantSignLowering_lookUpEdit_LookUpEditValueInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tolerantSignLowering_lookUpEdit_LookUpEditValueInput.Location = new System.Drawing.Point(111, 1);
            this.tolerantSignLowering_lookUpEdit_LookUpEditValueInput.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.tolerantSignLowering_lookUpEdit_LookUpEditValueInput.Name = StringResolver.Decode("", 63663);
            this.tolerantSignLowering_lookUpEdit_LookUpEditValueInput.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.tolerantSignLowering_lookUpEdit_LookUpEditValueInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tolerantSignLowering_lookUpEdit_LookUpEditValueInput.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringResolver.Decode("", 61581), StringResolver.Decode("", 63660))});
            this.tolerantSignLowering_lookUpEdit_LookUpEditValueInput.Properties.DisplayMember = StringResolver.Decode("", 61581);
            this.tolerantSignLowering_lookUpEdit_LookUpEditValueInput.Properties.NullText = "";
            this.tolerantSignLowering_lookUpEdit_LookUpEditValueInput.Properties.ShowFooter = false;
            this.tolerantSignLowering_lookUpEdit_LookUpEditValueInput.Properties.ShowHeader = false;
            this.tolerantSignLowering_lookUpEdit_LookUpEditValueInput.Properties.ValueMember = StringResolver.Decode("", 63298);
            this.tolerantSignLowering_lookUpEdit_LookUpEditValueInput.Size = new System.Drawing.Size(242, 20);
            this.tolerantSignLowering_lookUpEdit_LookUpEditValueInput.TabIndex = 15;
            this.tolerantSignLowering_lookUpEdit_LookUpEditValueInput.EditValueChanged += new System.EventHandler(this.loweringTolerance_EditValueChanged);
            // 
            // labelTolerantLoweringUnit
            // 
            this.labelTolerantLoweringUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTolerantLoweringUnit.Appearance.Options.UseTextOptions = true;
            this.labelTolerantLoweringUnit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelTolerantLoweringUnit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelTolerantLoweringUnit.Enabled = false;
            this.labelTolerantLoweringUnit.Location = new System.Drawing.Point(437, 1);
            this.labelTolerantLoweringUnit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelTolerantLoweringUnit.Name = StringResolver.Decode("", 59895);
            this.labelTolerantLoweringUnit.Size = new System.Drawing.Size(72, 20);
            this.labelTolerantLoweringUnit.TabIndex = 14;
            // 
            // checkContrastLowering
            // 
            this.checkContrastLowering.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.checkContrastLowering.Location = new System.Drawing.Point(10, 22);
            this.checkContrastLowering.Name = StringResolver.Decode("", 57712);
            this.checkContrastLowering.Properties.Caption = StringResolver.Decode("", 61991);
            this.checkContrastLowering.Size = new System.Drawing.Size(493, 19);
            this.checkContrastLowering.TabIndex = 13;
            // 
            // spinTolerantLoweringInput
            // 
            this.spinTolerantLoweringInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinTolerantLoweringInput.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinTolerantLoweringInput.Location = new System.Drawing.Point(361, 1);
            this.spinTolerantLoweringInput.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.spinTolerantLoweringInput.Name = StringResolver.Decode("", 57884);
            this.spinTolerantLoweringInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinTolerantLoweringInput.Properties.Mask.EditMask = StringResolver.Decode("", 58259);
            this.spinTolerantLoweringInput.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinTolerantLoweringInput.Properties.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.spinTolerantLoweringInput.Size = new System.Drawing.Size(72, 20);
            this.spinTolerantLoweringInput.TabIndex = 1;
            this.spinTolerantLoweringInput.EditValueChanged += new System.EventHandler(this.loweringTolerance_EditValueChanged);
            // 
            // labelTolerantLowering
            // 
            this.labelTolerantLowering.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelTolerantLowering.Location = new System.Drawing.Point(10, 0);
            this.labelTolerantLowering.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelTolerantLowering.Name = StringResolver.Decode("", 58383);
            this.labelTolerantLowering.Size = new System.Drawing.Size(96, 20);
            this.labelTolerantLowering.TabIndex = 0;
            this.labelTolerantLowering.Text = StringResolver.Decode("", 63444);
            // 
            // panelLoweringType
            // 
            this.panelLoweringType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelLoweringType.Controls.Add(this.labelMinLoweringUnit);
            this.panelLoweringType.Controls.Add(this.comboTypeLowering);
            this.panelLoweringType.Controls.Add(this.labelMinLowering);
            this.panelLoweringType.Controls.Add(this.spinMinLoweringInput);
            this.panelLoweringType.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLoweringType.Location = new System.Drawing.Point(2, 20);
            this.panelLoweringType.Name = StringResolver.Decode("", 60129);
            this.panelLoweringType.Size = new System.Drawing.Size(634, 58);
            this.panelLoweringType.TabIndex = 9;
            // 
            // labelMinLoweringUnit
            // 
            this.labelMinLoweringUnit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelMinLoweringUnit.Enabled = false;
            this.labelMinLoweringUnit.Location = new System.Drawing.Point(190, 33);
            this.labelMinLoweringUnit.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.labelMinLoweringUnit.Name = StringResolver.Decode("", 58743);
            this.labelMinLoweringUnit.Size = new System.Drawing.Size(72, 20);
            this.labelMinLoweringUnit.TabIndex = 16;
            this.labelMinLoweringUnit.Visible = false;
            // 
            // comboTypeLowering
            // 
            this.comboTypeLowering.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboTypeLowering.Location = new System.Drawing.Point(10, 8);
            this.comboTypeLowering.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.comboTypeLowering.Name = StringResolver.Decode("", 60204);
            this.comboTypeLowering.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboTypeLowering.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringResolver.Decode("", 61581), StringResolver.Decode("", 63660))});
            this.comboTypeLowering.Properties.DisplayMember = StringResolver.Decode("", 61581);
            this.comboTypeLowering.Properties.NullText = "";
            this.comboTypeLowering.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.comboTypeLowering.Properties.ShowFooter = false;
            this.comboTypeLowering.Properties.ShowHeader = false;
            this.comboTypeLowering.Properties.ValueMember = StringResolver.Decode("", 63298);
            this.comboTypeLowering.Size = new System.Drawing.Size(611, 20);
            this.comboTypeLowering.TabIndex = 3;
            this.comboTypeLowering.EditValueChanged += new System.EventHandler(this.detectionType_EditValueChanged);
            // 
            // labelMinLowering
            // 
            this.labelMinLowering.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelMinLowering.Location = new System.Drawing.Point(10, 32);
            this.labelMinLowering.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelMinLowering.Name = StringResolver.Decode("", 58174);
            this.labelMinLowering.Size = new System.Drawing.Size(96, 20);
            this.labelMinLowering.TabIndex = 0;
            this.labelMinLowering.Text = StringResolver.Decode("", 61324);
            this.labelMinLowering.Visible = false;
            // 
            // spinMinLoweringInput
            // 
            this.spinMinLoweringInput.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinMinLoweringInput.Location = new System.Drawing.Point(111, 33);
            this.spinMinLoweringInput.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.spinMinLoweringInput.Name = StringResolver.Decode("", 60454);
            this.spinMinLoweringInput.Properties.Appearance.Options.UseTextOptions = true;
            this.spinMinLoweringInput.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.spinMinLoweringInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinMinLoweringInput.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinMinLoweringInput.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinMinLoweringInput.Size = new System.Drawing.Size(72, 20);
            this.spinMinLoweringInput.TabIndex = 1;
            this.spinMinLoweringInput.Visible = false;
            this.spinMinLoweringInput.EditValueChanged += new System.EventHandler(this.loweringTolerance_EditValueChanged);
            // 
            // labelTank
            // 
            this.labelTank.Location = new System.Drawing.Point(7, 10);
            this.labelTank.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelTank.Name = StringResolver.Decode("", 60912);
            this.labelTank.Size = new System.Drawing.Size(29, 13);
            this.labelTank.TabIndex = 4;
            this.labelTank.Text = StringResolver.Decode("", 59163);
            // 
            // limitVolumeLable_lbl
            // 
            this.limitVolumeLable_lbl.Location = new System.Drawing.Point(8, 59);
            this.limitVolumeLable_lbl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.limitVolumeLable_lbl.Name = StringResolver.Decode("", 61493);
            this.limitVolumeLable_lbl.Size = new System.Drawing.Size(64, 13);
            this.limitVolumeLable_lbl.TabIndex = 12;
            this.limitVolumeLable_lbl.Text = StringResolver.Decode("", 60232);
            this.limitVolumeLable_lbl.Visible = false;
            // 
            // checkPresentDataAsFuelUp
            // 
            this.checkPresentDataAsFuelUp.EditValue = true;
            this.checkPresentDataAsFuelUp.Location = new System.Drawing.Point(161, 56);
            this.checkPresentDataAsFuelUp.Name = StringResolver.Decode("", 59908);
            this.checkPresentDataAsFuelUp.Properties.Caption = StringResolver.Decode("", 58070);
            this.checkPresentDataAsFuelUp.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkPresentDataAsFuelUp.Properties.RadioGroupIndex = 0;
            this.checkPresentDataAsFuelUp.Size = new System.Drawing.Size(83, 19);
            this.checkPresentDataAsFuelUp.TabIndex = 8;
            this.checkPresentDataAsFuelUp.Visible = false;
            // 
            // barrelModeRb
            // 
            this.barrelModeRb.Location = new System.Drawing.Point(250, 56);
            this.barrelModeRb.Name = StringResolver.Decode("", 58647);
            this.barrelModeRb.Properties.Caption = StringResolver.Decode("", 61845);
            this.barrelModeRb.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.barrelModeRb.Properties.RadioGroupIndex = 0;
            this.barrelModeRb.Size = new System.Drawing.Size(100, 19);
            this.barrelModeRb.TabIndex = 9;
            this.barrelModeRb.TabStop = false;
            this.barrelModeRb.Visible = false;
            // 
            // labelPresentData
            // 
            this.labelPresentData.Location = new System.Drawing.Point(8, 59);
            this.labelPresentData.Name = StringResolver.Decode("", 63021);
            this.labelPresentData.Size = new System.Drawing.Size(80, 13);
            this.labelPresentData.TabIndex = 10;
            this.labelPresentData.Text = StringResolver.Decode("", 63271);
            this.labelPresentData.Visible = false;
            // 
            // limitVolumeVoRP_plwavorrWC
            // 
            this.limitVolumeVoRP_plwavorrWC.Location = new System.Drawing.Point(90, 57);
            this.limitVolumeVoRP_plwavorrWC.Name = StringResolver.Decode("", 59085);
            this.limitVolumeVoRP_plwavorrWC.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.limitVolumeVoRP_plwavorrWC.Properties.IsFloat = false;
            this.limitVolumeVoRP_plwavorrWC.Properties.MaxValue = 9999999D;
            this.limitVolumeVoRP_plwavorrWC.Properties.MinValue = 1D;
            this.limitVolumeVoRP_plwavorrWC.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.limitVolumeVoRP_plwavorrWC.Properties.ShowPopupCloseButton = false;
            this.limitVolumeVoRP_plwavorrWC.Size = new System.Drawing.Size(100, 20);
            this.limitVolumeVoRP_plwavorrWC.TabIndex = 13;
            this.limitVolumeVoRP_plwavorrWC.Visible = false;
            // 
            // groupLowering
            // 
            this.groupLowering.AutoSize = true;
            this.groupLowering.Controls.Add(this.panelLoweringLimits);
            this.groupLowering.Controls.Add(this.panelLoweringTolerance);
            this.groupLowering.Controls.Add(this.panelLoweringType);
            this.groupLowering.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupLowering.Location = new System.Drawing.Point(0, 234);
            this.groupLowering.Name = StringResolver.Decode("", 60249);
            this.groupLowering.Size = new System.Drawing.Size(638, 233);
            this.groupLowering.TabIndex = 13;
            this.groupLowering.Text = StringResolver.Decode("", 61625);
            // 
            // groupRaising
            // 
            this.groupRaising.AutoSize = true;
            this.groupRaising.Controls.Add(this.panelRaisingLimits);
            this.groupRaising.Controls.Add(this.panelRaisingTolerance);
            this.groupRaising.Controls.Add(this.panelRaisingType);
            this.groupRaising.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupRaising.Location = new System.Drawing.Point(0, 0);
            this.groupRaising.Name = StringResolver.Decode("", 58761);
            this.groupRaising.Size = new System.Drawing.Size(638, 234);
            this.groupRaising.TabIndex = 12;
            this.groupRaising.Text = StringResolver.Decode("", 61183);
            // 
            // scrollSettings
            // 
            this.scrollSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.scrollSettings.Controls.Add(this.groupLowering);
            this.scrollSettings.Controls.Add(this.groupRaising);
            this.scrollSettings.Location = new System.Drawing.Point(3, 87);
            this.scrollSettings.Name = StringResolver.Decode("", 63256);
            this.scrollSettings.Size = new System.Drawing.Size(638, 494);
            this.scrollSettings.TabIndex = 14;
            // 
            // TankUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = StringResolver.Decode("", 60458);
            this.Size = new System.Drawing.Size(790, 602);
            this.Load += new System.EventHandler(this.SetDefaultDetectionTypes);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            this.panelBaseParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRaisingLimits)).EndInit();
            this.panelRaisingLimits.ResumeLayout(false);
            this.panelRaisingLimits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.limitTypeExprInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAdditArchDiffRaisingEnable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinOnParkOnLimitRaisingInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.onLimitRaisingInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinoOnParkOffLimitRaisingInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offLimitRaisingInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitTypeIndexInMov_LimitExprExprInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitOnParkRaisingLimitTypeIdx_LimitExprExprInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRaisingTolerance)).EndInit();
            this.panelRaisingTolerance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinBackChangesTimeInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tolerantSignRaising_lookUpEdit_LookUpEditValueInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkContrastRaising.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTolerantRaisingInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRaisingType)).EndInit();
            this.panelRaisingType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboTypeRaising.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMinRaisingInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLoweringLimits)).EndInit();
            this.panelLoweringLimits.ResumeLayout(false);
            this.panelLoweringLimits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.limitTypeExpr_AL_Lowering_lookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkArchDiffLoweringInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.onParkOnLimitLoweringInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.onLimitLoweringInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.onParkOffLimitLoweringInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offLimitLoweringInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitTypeIndexinMov_LimitExpr_LoweringInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitOnParkLoweringLimitTypeIdx_LimitExprExprInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLoweringTolerance)).EndInit();
            this.panelLoweringTolerance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinBackChangesTimeLoweringInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tolerantSignLowering_lookUpEdit_LookUpEditValueInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkContrastLowering.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTolerantLoweringInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLoweringType)).EndInit();
            this.panelLoweringType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboTypeLowering.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMinLoweringInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkPresentDataAsFuelUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barrelModeRb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitVolumeVoRP_plwavorrWC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLowering)).EndInit();
            this.groupLowering.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupRaising)).EndInit();
            this.groupRaising.ResumeLayout(false);
            this.scrollSettings.ResumeLayout(false);
            this.scrollSettings.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
