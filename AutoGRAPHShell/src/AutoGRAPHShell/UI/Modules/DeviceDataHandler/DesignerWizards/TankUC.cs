/*
 * Builds the editor for a tank data-handler item and converts its state to and from settings. The
 * user picks a source parameter, then sets how level raisings and lowerings are detected, with
 * contrast, back-change and additional-limit options for each direction. The constructor fills
 * every list from the designer parameter list and registers the default detection types.
 * GetSettings reads the controls into a new TankSettings, and RestoreSettings writes a
 * TankSettings back into the same controls. Both methods share one encoding: each limit combo
 * stores a row index, plus the expression GUID for user-expression rows. The row layout built in
 * the constructor therefore has to stay in step with both methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerExpressions;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
	public partial class TankUC : BasicItemUC
	{
		/// <summary>
		/// Detection-type choices shared by the raising and lowering lookups. Each item pairs a
		/// ChangesDetectionType value, which is the lookup's ItemId value member, with its display
		/// Name.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] detectionTypeLookUpEditItems = new LookUpEditItem[]
		{
			new LookUpEditItem(ChangesDetectionType.WithDeviation, "Relative to deviation"),
			new LookUpEditItem(ChangesDetectionType.WithMoving, "Relative to average"),
			new LookUpEditItem(ChangesDetectionType.WithMaxMinvalues, "Relative to boundaries")
		};

		/// <summary>
		/// Back-change sign options for raising. Bigger is captioned Greater here and Less in the
		/// lowering list, so both directions store the same enum value under different captions.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] tolerantBackChangeSignForRaisingLookUpEditItems = new LookUpEditItem[]
		{
			new LookUpEditItem(TolerantBackChangeType.None, "None"),
			new LookUpEditItem(TolerantBackChangeType.Bigger, "Greater")
		};

		/// <summary>
		/// Lowering counterpart of the list above; only the caption of Bigger differs.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] tolerantBackChangeSignForLoweringLookUpEditItems = new LookUpEditItem[]
		{
			new LookUpEditItem(TolerantBackChangeType.None, "None"),
			new LookUpEditItem(TolerantBackChangeType.Bigger, "Less")
		};

		/// <summary>
		/// Expressions of group MonitoredValue, in the same order as their "Litres. &lt;title&gt;"
		/// rows in the limit combos. GetSettings and RestoreSettings map between rows and GUIDs
		/// through this list.
		/// </summary>
		private readonly List<DesignerParamExpression> currentList = new List<DesignerParamExpression>();

		/// <summary>
		/// Rows for the in-motion limit combos: None, litres per hour and litres per 100 km at
		/// indexes 0–2, then one row per expression in currentList starting at index 3.
		/// </summary>
		private readonly List<string> userExpList = new List<string>();

		/// <summary>
		/// The same rows without litres per 100 km, used by the parking combos, so expression rows
		/// start at index 2 there. Example: with expressions A and B, the row "Litres. B" is index
		/// 4 in the in-motion list and index 3 in the parking list.
		/// </summary>
		private readonly List<string> userExpListWOConsumptionStandart = new List<string>();

		/// <summary>
		/// Only builds the controls. The lists, data sources and handlers that the other
		/// constructor sets up stay empty or unset.
		/// </summary>
		public TankUC()
		{
			InitializeComponent();
		}

		public TankUC(AGInterfaces.UI.IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam) : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
		{
			InitializeComponent();
			// Copies the MonitoredValue expressions once, so later membership changes to
			// ParamsList do not reach this list.
			currentList.AddRange(DesignerParamListExtenders.GetExpressionListByType(ParamsList, ParamGroupType.MonitoredValue));
			userExpList.Add(LabelTexts.str_None);
			userExpList.Add(LabelTexts.str_LitresPerHour);
			userExpList.Add(LabelTexts.str_LitresPer100km);
			foreach (DesignerParamExpression designerParamExpression in currentList)
			{
				// The row text is the only link from a combo row back to its expression, so
				// GetSettings rebuilds this exact string to find the match.
				userExpList.Add(LabelTexts.str_Litres + ". " + designerParamExpression.ExpressionTitle);
			}
			// Removes only the litres-per-100-km row and keeps the order, which fixes the
			// parking-combo offset at 2.
			userExpListWOConsumptionStandart = userExpList.Where(ifConsumptionStantartGridValue).ToList();
			paramTree.DataSource = Extenders.GetTankDS(ParamsList, baseShellProvider, CurrGuid);
			// The parameter popup closes when focus leaves it or the user clicks outside it.
			ContainerEditParam.Properties.CloseOnLostFocus = true;
			ContainerEditParam.Properties.CloseOnOuterMouseClick = true;
			SetBottomPanelVisibility(false);
			SetRightPanelVisibility(false);
			// DropDownRows equals the item count, so all detection types show without scrolling.
			lookUpEditTypeRaising.Properties.DataSource = detectionTypeLookUpEditItems;
			lookUpEditTypeRaising.Properties.DropDownRows = detectionTypeLookUpEditItems.Length;
			// Calls the handler that EditValueChanged uses, with null EventArgs, so it runs once
			// for the initial value.
			lookUpEditType_EditValueChanged(lookUpEditTypeRaising, null);
			lookUpEditTypelowering.Properties.DataSource = detectionTypeLookUpEditItems;
			lookUpEditTypelowering.Properties.DropDownRows = detectionTypeLookUpEditItems.Length;
			lookUpEditType_EditValueChanged(lookUpEditTypelowering, null);
			// Each criterion lookup gets its own query result. Its ValueMember is ParamGuid, so
			// its EditValue holds a Guid.
			lookUpEditDetectCriterionRaising.Properties.DataSource = Extenders.GetLevelsFiltrationDS(ParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>();
			lookUpEditDetectCriterionLowering.Properties.DataSource = Extenders.GetLevelsFiltrationDS(ParamsList, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>();
			lookUpEditDefaultTolerantBackChangeSignForRaising.Properties.DataSource = tolerantBackChangeSignForRaisingLookUpEditItems;
			lookUpEditDefaultTolerantBackChangeSignForRaising.Properties.DropDownRows = tolerantBackChangeSignForRaisingLookUpEditItems.Length;
			// Starting at None matters because GetSettings casts this EditValue straight to
			// TolerantBackChangeType, and unboxing a null would throw.
			lookUpEditDefaultTolerantBackChangeSignForRaising.EditValue = TolerantBackChangeType.None;
			lookUpEditDefaultTolerantBackChangeSignForLowering.Properties.DataSource = tolerantBackChangeSignForLoweringLookUpEditItems;
			lookUpEditDefaultTolerantBackChangeSignForLowering.Properties.DropDownRows = tolerantBackChangeSignForLoweringLookUpEditItems.Length;
			lookUpEditDefaultTolerantBackChangeSignForLowering.EditValue = TolerantBackChangeType.None;
			comboBoxEditAdditionalLimitRaisingRelTo.Properties.Items.AddRange(userExpList);
			// Row 0 is None. For that row the SelectedIndexChanged handlers keep the paired off/on
			// spin editors disabled, matching their designer state.
			comboBoxEditAdditionalLimitRaisingRelTo.SelectedIndex = 0;
			comboBoxEditAdditionalLimitRaisingOnPark.Properties.Items.AddRange(userExpListWOConsumptionStandart);
			comboBoxEditAdditionalLimitRaisingOnPark.SelectedIndex = 0;
			comboBoxEditAdditionalLimitLoweringRelTo.Properties.Items.AddRange(userExpList);
			comboBoxEditAdditionalLimitLoweringRelTo.SelectedIndex = 0;
			comboBoxEditAdditionalLimitLoweringOnPark.Properties.Items.AddRange(userExpListWOConsumptionStandart);
			comboBoxEditAdditionalLimitLoweringOnPark.SelectedIndex = 0;
			// Each time the base class raises OnSelectBaseParam, the detection types reset to
			// their defaults. The Load event, wired in InitializeComponent, calls the same method.
			OnSelectBaseParam += () => SetDefaultDetectionTypes(this, EventArgs.Empty);
		}

		/// <summary>
		/// Sets the defaults: raising uses the relative-to-average type and lowering uses the
		/// deviation type. The (object, EventArgs) signature lets it serve directly as the Load
		/// handler.
		/// </summary>
		private void SetDefaultDetectionTypes(object sender, EventArgs e)
		{
			lookUpEditTypeRaising.EditValue = ChangesDetectionType.WithMoving;
			lookUpEditTypelowering.EditValue = ChangesDetectionType.WithDeviation;
		}

		/// <summary>
		/// Filter for the parking lists. It returns true for every row except the litres-per-100-km
		/// text.
		/// </summary>
		private bool ifConsumptionStantartGridValue(string x)
		{
			return x != LabelTexts.str_LitresPer100km;
		}

		/// <summary>
		/// Switches between two layouts according to the current parameter's group flags.
		/// Autocistern parameters show the fuel-up/volume radio pair and hide the tank-volume
		/// editor and the raising/lowering settings. Every other parameter gets the reverse. With
		/// no current parameter, nothing changes.
		/// </summary>
		private void SetDetectionTypeParamsVisiblity()
		{
			DesignerParamExpression currParam = this.CurrentParamExpression;
			if (currParam == null)
			{
				return;
			}
			if (currParam.GroupType.HasFlag(AGInfoGroupType.AAutocistern))
			{
				labelControlTankVolume.Visible = (valueOrReestrPopupContainerForGridVoRPTankVolume.Visible = (xtraScrollableControlTankParams.Visible = false));
				labelControlPresentVolumeAs.Visible = (checkEditPresentDataAsFuelUp.Visible = (checkEditPresentDataAsVolume.Visible = true));
				return;
			}
			labelControlTankVolume.Visible = (valueOrReestrPopupContainerForGridVoRPTankVolume.Visible = (xtraScrollableControlTankParams.Visible = true));
			labelControlPresentVolumeAs.Visible = (checkEditPresentDataAsFuelUp.Visible = (checkEditPresentDataAsVolume.Visible = false));
		}

		/// <summary>
		/// Builds a fresh TankSettings from the controls. The source parameter is stored by field
		/// for base params and by GUID otherwise, and the same field-or-GUID rule applies to both
		/// criterion lookups.
		/// </summary>
		public override BasicSettings GetSettings()
		{
			TankSettings instance = new TankSettings();
			DesignerParamExpression currParam = this.CurrentParamExpression;
			if (currParam != null)
			{
				instance.IsBaseParam = currParam.paramType;
				if (currParam.paramType == ParamType.BaseParam)
				{
					instance.BaseParamField = currParam.ParamField;
				}
				else
				{
					instance.ExpressionGuid = currParam.ParamGuid;
				}
			}
			instance.ValueOrReestrParam1 = firstValueParam;
			instance.ValueOrReestrParam2 = secondValueParam;
			// A direct reference cast: the popup's EditValue must be a ValueOrReestrParam or null.
			instance.TankVolumeVoRP = (ValueOrReestrParam)valueOrReestrPopupContainerForGridVoRPTankVolume.EditValue;
			if (this.CurrentParamExpression != null)
			{
				// Stays at its default when no parameter is selected.
				instance.IsAutocistern = this.CurrentParamExpression.GroupType.HasFlag(AGInfoGroupType.AAutocistern);
			}
			instance.PresentDataAsFuelUp = checkEditPresentDataAsFuelUp.Checked;
			// Any EditValue that is not a ChangesDetectionType, including null, falls back to
			// WithDeviation.
			instance.TypeRaising = ((lookUpEditTypeRaising.EditValue is ChangesDetectionType) ? ((ChangesDetectionType)lookUpEditTypeRaising.EditValue) : ChangesDetectionType.WithDeviation);
			// (double)(decimal) unboxes and then converts, so EditValue must hold a boxed decimal.
			// The (int) conversions that follow truncate toward zero; for example, 12.9 becomes
			// 12.
			instance.MinimalRaising = (double)(decimal)spinEditRaisingLimitDO.EditValue;
			instance.TolerantRasingAbsValue = (int)(decimal)spinEditToleranceValueIfAbove.EditValue;
			// Needs a non-null enum value. The constructor sets None, and the designer disallows
			// null input on this lookup.
			instance.TolerantRasingSign = (TolerantBackChangeType)lookUpEditDefaultTolerantBackChangeSignForRaising.EditValue;
			instance.TolerantBackChangeTime = (int)(decimal)spinEditBackChangeTime.EditValue;
			instance.RasingContrast = checkEditHasToleranceBackChange.Checked;
			instance.IsAdditionalLimitRaising = checkEditRaisingLimitDO.Checked;
			DesignerParamExpression designerParamExpression2 = null;
			// EditValue is the selected row's ParamGuid. The levels list is queried again and
			// searched for it, and if no row matches, the criterion fields stay unset.
			if (lookUpEditDetectCriterionRaising.EditValue != null)
			{
				designerParamExpression2 = Extenders.GetLevelsFiltrationDS(designerParams, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault((DesignerParamExpression x) => x.ParamGuid == (Guid)lookUpEditDetectCriterionRaising.EditValue);
			}
			if (designerParamExpression2 != null)
			{
				instance.AdditionalLimitsExpRaisingIsBaseParam = designerParamExpression2.paramType;
				if (designerParamExpression2.paramType == ParamType.BaseParam)
				{
					instance.AdditionalLimitsExpRaisingBaseParamField = designerParamExpression2.ParamField;
				}
				else
				{
					instance.AdditionalLimitsExpRaisingExpressionGuid = designerParamExpression2.ParamGuid;
				}
			}
			// The index is saved even for expression rows. The GUID is saved as well, so
			// RestoreSettings can find the row again by expression rather than by position.
			instance.LimitTypeIndexInMovingRaising = comboBoxEditAdditionalLimitRaisingRelTo.SelectedIndex;
			// Indexes 0–2 are the fixed rows; any higher index is an expression row.
			if (comboBoxEditAdditionalLimitRaisingRelTo.SelectedIndex > 2)
			{
				// Matches by rebuilding each expression's display text. With duplicate titles, the
				// first matching expression in currentList wins.
				DesignerParamExpression designerParamExpression3 = currentList.FirstOrDefault((DesignerParamExpression x) => comboBoxEditAdditionalLimitRaisingRelTo.EditValue != null && LabelTexts.str_Litres + ". " + x.ExpressionTitle == (string)comboBoxEditAdditionalLimitRaisingRelTo.EditValue);
				if (designerParamExpression3 != null)
				{
					instance.LimitTypeExprInMovingRaisingGuid = designerParamExpression3.ParamGuid;
				}
			}
			instance.LimitTypeIndexOnParkRaising = comboBoxEditAdditionalLimitRaisingOnPark.SelectedIndex;
			// The parking list has no litres-per-100-km row, so expression rows start at index 2
			// here.
			if (comboBoxEditAdditionalLimitRaisingOnPark.SelectedIndex > 1)
			{
				DesignerParamExpression designerParamExpression4 = currentList.FirstOrDefault((DesignerParamExpression x) => comboBoxEditAdditionalLimitRaisingOnPark.EditValue != null && LabelTexts.str_Litres + ". " + x.ExpressionTitle == (string)comboBoxEditAdditionalLimitRaisingOnPark.EditValue);
				if (designerParamExpression4 != null)
				{
					instance.LimitTypeExprOnParkRaisingGuid = designerParamExpression4.ParamGuid;
				}
			}
			// Off and on limits are read even when their editors are disabled or hidden.
			instance.OffLimitInMovingRaising = (int)(decimal)spinEditOffLimitInMovingRaising.EditValue;
			instance.OnLimitInMovingRaising = (int)(decimal)spinEditOnLimitInMovingRaising.EditValue;
			instance.OffLimitOnParkRaising = (int)(decimal)spinEditOffLimitOnParkRaising.EditValue;
			instance.OnLimitOnParkRaising = (int)(decimal)spinEditOnLimitOnParkRaising.EditValue;
			// The lowering section mirrors raising, using its own set of controls.
			instance.TypeLowering = ((lookUpEditTypelowering.EditValue is ChangesDetectionType) ? ((ChangesDetectionType)lookUpEditTypelowering.EditValue) : ChangesDetectionType.WithDeviation);
			instance.MinimalLowering = (double)(decimal)spinEditDownLimitDO.EditValue;
			instance.TolerantLoweringAbsValue = (int)(decimal)spinEditToleranceValueIfAbove2.EditValue;
			instance.TolerantLoweringSign = (TolerantBackChangeType)lookUpEditDefaultTolerantBackChangeSignForLowering.EditValue;
			instance.TolerantBackChangeTimeLowering = (int)(decimal)spinEditBackChangeTimeLowering.EditValue;
			instance.LoweringContrast = checkEditHasToleranceBackChangeLowering.Checked;
			instance.IsAdditionalLimitLowering = checkEditLoweringLimitDO.Checked;
			DesignerParamExpression designerParamExpression6 = null;
			if (lookUpEditDetectCriterionLowering.EditValue != null)
			{
				designerParamExpression6 = Extenders.GetLevelsFiltrationDS(designerParams, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault((DesignerParamExpression x) => x.ParamGuid == (Guid)lookUpEditDetectCriterionLowering.EditValue);
			}
			if (designerParamExpression6 != null)
			{
				instance.AdditionalLimitsExpLoweringIsBaseParam = designerParamExpression6.paramType;
				if (designerParamExpression6.paramType == ParamType.BaseParam)
				{
					instance.AdditionalLimitsExpLoweringBaseParamField = designerParamExpression6.ParamField;
				}
				else
				{
					instance.AdditionalLimitsExpLoweringExpressionGuid = designerParamExpression6.ParamGuid;
				}
			}
			instance.LimitTypeIndexInMovingLowering = comboBoxEditAdditionalLimitLoweringRelTo.SelectedIndex;
			// Same in-motion threshold as raising: indexes above 2 are expression rows.
			if (comboBoxEditAdditionalLimitLoweringRelTo.SelectedIndex > 2)
			{
				DesignerParamExpression designerParamExpression7 = currentList.FirstOrDefault((DesignerParamExpression x) => comboBoxEditAdditionalLimitLoweringRelTo.EditValue != null && LabelTexts.str_Litres + ". " + x.ExpressionTitle == (string)comboBoxEditAdditionalLimitLoweringRelTo.EditValue);
				if (designerParamExpression7 != null)
				{
					instance.LimitTypeExprInMovingLoweringGuid = designerParamExpression7.ParamGuid;
				}
			}
			instance.LimitTypeIndexOnParkLowering = comboBoxEditAdditionalLimitLoweringOnPark.SelectedIndex;
			// Same parking threshold as raising: indexes above 1 are expression rows.
			if (comboBoxEditAdditionalLimitLoweringOnPark.SelectedIndex > 1)
			{
				DesignerParamExpression designerParamExpression8 = currentList.FirstOrDefault((DesignerParamExpression x) => comboBoxEditAdditionalLimitLoweringOnPark.EditValue != null && LabelTexts.str_Litres + ". " + x.ExpressionTitle == (string)comboBoxEditAdditionalLimitLoweringOnPark.EditValue);
				if (designerParamExpression8 != null)
				{
					instance.LimitTypeExprOnParkLoweringGuid = designerParamExpression8.ParamGuid;
				}
			}
			instance.OffLimitInMovingLowering = (int)(decimal)spinEditOffLimitInMovingLowering.EditValue;
			instance.OnLimitInMovingLowering = (int)(decimal)spinEditOnLimitInMovingLowering.EditValue;
			instance.OffLimitOnParkLowering = (int)(decimal)spinEditOffLimitOnParkLowering.EditValue;
			instance.OnLimitOnParkLowering = (int)(decimal)spinEditOnLimitOnParkLowering.EditValue;
			return instance;
		}

		/// <summary>
		/// Restores in dependency order. The volume popup is configured first, then the source
		/// parameter, which decides visibility. Each direction then gets its type, contrast values,
		/// limit checkbox, criterion, limit rows and finally its limit values.
		/// </summary>
		public override void RestoreSettings(BasicSettings settings)
		{
			// Runs before the type check, so the volume popup gets its parameters and its default
			// of 64 even when settings is not a TankSettings.
			valueOrReestrPopupContainerForGridVoRPTankVolume.setAGParams(baseShellProvider, CurrGuid, PropType.Int);
			valueOrReestrPopupContainerForGridVoRPTankVolume.setDefaultValue(64);
			TankSettings tankSettings = settings as TankSettings;
			// Null, or any other BasicSettings subtype, leaves the remaining controls as they
			// were.
			if (tankSettings == null)
			{
				return;
			}
			// Operator is a BasicSettings member, so it is read before the tank-specific fields.
			lookUpEditor.EditValue = settings.Operator;
			IEnumerable<DesignerParamExpression> tankParams = Extenders.GetTankDS(designerParams, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>();
			// Mirrors the rule in GetSettings: base params are found by field and others by GUID.
			// If nothing matches, the current parameter is kept.
			DesignerParamExpression selectedParam = (tankSettings.IsBaseParam == ParamType.BaseParam)
				? tankParams.FirstOrDefault((DesignerParamExpression x) => x.ParamField == tankSettings.BaseParamField)
				: tankParams.FirstOrDefault((DesignerParamExpression x) => x.ParamGuid == tankSettings.ExpressionGuid);
			if (selectedParam != null)
			{
				CurrentParamExpression = selectedParam;
			}
			firstValueParam = tankSettings.ValueOrReestrParam1;
			secondValueParam = tankSettings.ValueOrReestrParam2;
			// Must follow the CurrentParamExpression assignment, because the visibility switch
			// reads that value.
			SetDetectionTypeParamsVisiblity();
			RefreshCurrentParam();
			checkEditPresentDataAsFuelUp.Checked = tankSettings.PresentDataAsFuelUp;
			// The two radio editors are set as a complementary pair, so exactly one is checked.
			checkEditPresentDataAsVolume.Checked = !tankSettings.PresentDataAsFuelUp;
			valueOrReestrPopupContainerForGridVoRPTankVolume.EditValue = tankSettings.TankVolumeVoRP;
			valueOrReestrPopupContainerForGridVoRPTankVolume.Refresh();

			lookUpEditTypeRaising.EditValue = tankSettings.TypeRaising;
			// Calls the handler directly after the value is assigned, with null EventArgs.
			lookUpEditType_EditValueChanged(lookUpEditTypeRaising, null);
			spinEditRaisingLimitDO.EditValue = tankSettings.MinimalRaising.ToString();
			lookUpEditDefaultTolerantBackChangeSignForRaising.EditValue = tankSettings.TolerantRasingSign;
			spinEditToleranceValueIfAbove.EditValue = tankSettings.TolerantRasingAbsValue;
			spinEditBackChangeTime.EditValue = tankSettings.TolerantBackChangeTime;
			checkEditHasToleranceBackChange.Checked = tankSettings.RasingContrast;
			checkEditRaisingLimitDO.Checked = tankSettings.IsAdditionalLimitRaising;
			// Called directly so the handler runs for the restored state even when Checked did not
			// change and no event fired.
			checkEditRaisingLimitDO_CheckedChanged(checkEditRaisingLimitDO, null);
			IEnumerable<DesignerParamExpression> raisingLevels = Extenders.GetLevelsFiltrationDS(designerParams, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>();
			DesignerParamExpression raisingLimitParam = (tankSettings.AdditionalLimitsExpRaisingIsBaseParam == ParamType.BaseParam)
				? raisingLevels.FirstOrDefault((DesignerParamExpression x) => x.ParamField == tankSettings.AdditionalLimitsExpRaisingBaseParamField)
				: raisingLevels.FirstOrDefault((DesignerParamExpression x) => x.ParamGuid == tankSettings.AdditionalLimitsExpRaisingExpressionGuid);
			if (raisingLimitParam != null)
			{
				lookUpEditDetectCriterionRaising.EditValue = raisingLimitParam.ParamGuid;
			}
			// Rows 0–2 are restored by index. For a stored index of 3 or more, the row is found
			// through the saved GUID and selected by its text. If that expression no longer
			// exists, the combo keeps its current row.
			if (tankSettings.LimitTypeIndexInMovingRaising < 3)
			{
				comboBoxEditAdditionalLimitRaisingRelTo.SelectedIndex = tankSettings.LimitTypeIndexInMovingRaising;
			}
			else
			{
				DesignerParamExpression movingRaisingExpr = currentList.FirstOrDefault((DesignerParamExpression x) => x.ParamGuid == tankSettings.LimitTypeExprInMovingRaisingGuid);
				if (movingRaisingExpr != null)
				{
					comboBoxEditAdditionalLimitRaisingRelTo.EditValue = LabelTexts.str_Litres + ". " + movingRaisingExpr.ExpressionTitle;
				}
			}
			// Invoked explicitly so the spin editors' Enabled state follows the restored row even
			// when no SelectedIndexChanged event fired.
			comboBoxEditAdditionalLimitRaisingRelTo_SelectedIndexChanged(null, null);
			// The parking threshold is 2 because that list has no litres-per-100-km row.
			if (tankSettings.LimitTypeIndexOnParkRaising < 2)
			{
				comboBoxEditAdditionalLimitRaisingOnPark.SelectedIndex = tankSettings.LimitTypeIndexOnParkRaising;
			}
			else
			{
				DesignerParamExpression parkRaisingExpr = currentList.FirstOrDefault((DesignerParamExpression x) => x.ParamGuid == tankSettings.LimitTypeExprOnParkRaisingGuid);
				if (parkRaisingExpr != null)
				{
					comboBoxEditAdditionalLimitRaisingOnPark.EditValue = LabelTexts.str_Litres + ". " + parkRaisingExpr.ExpressionTitle;
				}
			}
			comboBoxEditAdditionalLimitRaisingOnPark_SelectedIndexChanged(null, null);
			// Limit values are set after the handlers, so they are restored whether or not their
			// editors end up enabled.
			spinEditOffLimitInMovingRaising.EditValue = tankSettings.OffLimitInMovingRaising;
			spinEditOnLimitInMovingRaising.EditValue = tankSettings.OnLimitInMovingRaising;
			spinEditOffLimitOnParkRaising.EditValue = tankSettings.OffLimitOnParkRaising;
			spinEditOnLimitOnParkRaising.EditValue = tankSettings.OnLimitOnParkRaising;

			// The lowering half repeats the raising sequence with the lowering controls.
			lookUpEditTypelowering.EditValue = tankSettings.TypeLowering;
			lookUpEditType_EditValueChanged(lookUpEditTypelowering, null);
			spinEditDownLimitDO.EditValue = tankSettings.MinimalLowering.ToString();
			lookUpEditDefaultTolerantBackChangeSignForLowering.EditValue = tankSettings.TolerantLoweringSign;
			spinEditToleranceValueIfAbove2.EditValue = tankSettings.TolerantLoweringAbsValue;
			spinEditBackChangeTimeLowering.EditValue = tankSettings.TolerantBackChangeTimeLowering;
			checkEditHasToleranceBackChangeLowering.Checked = tankSettings.LoweringContrast;
			checkEditLoweringLimitDO.Checked = tankSettings.IsAdditionalLimitLowering;
			checkEditLoweringLimitDO_CheckedChanged(checkEditLoweringLimitDO, null);
			IEnumerable<DesignerParamExpression> loweringLevels = Extenders.GetLevelsFiltrationDS(designerParams, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>();
			DesignerParamExpression loweringLimitParam = (tankSettings.AdditionalLimitsExpLoweringIsBaseParam == ParamType.BaseParam)
				? loweringLevels.FirstOrDefault((DesignerParamExpression x) => x.ParamField == tankSettings.AdditionalLimitsExpLoweringBaseParamField)
				: loweringLevels.FirstOrDefault((DesignerParamExpression x) => x.ParamGuid == tankSettings.AdditionalLimitsExpLoweringExpressionGuid);
			if (loweringLimitParam != null)
			{
				lookUpEditDetectCriterionLowering.EditValue = loweringLimitParam.ParamGuid;
			}
			// In-motion rows below 3 are fixed; higher rows are resolved through the saved GUID.
			if (tankSettings.LimitTypeIndexInMovingLowering < 3)
			{
				comboBoxEditAdditionalLimitLoweringRelTo.SelectedIndex = tankSettings.LimitTypeIndexInMovingLowering;
			}
			else
			{
				DesignerParamExpression movingLoweringExpr = currentList.FirstOrDefault((DesignerParamExpression x) => x.ParamGuid == tankSettings.LimitTypeExprInMovingLoweringGuid);
				if (movingLoweringExpr != null)
				{
					comboBoxEditAdditionalLimitLoweringRelTo.EditValue = LabelTexts.str_Litres + ". " + movingLoweringExpr.ExpressionTitle;
				}
			}
			comboBoxEditAdditionalLimitLoweringRelTo_SelectedIndexChanged(null, null);
			// Parking rows below 2 are fixed; higher rows are resolved through the saved GUID.
			if (tankSettings.LimitTypeIndexOnParkLowering < 2)
			{
				comboBoxEditAdditionalLimitLoweringOnPark.SelectedIndex = tankSettings.LimitTypeIndexOnParkLowering;
			}
			else
			{
				DesignerParamExpression parkLoweringExpr = currentList.FirstOrDefault((DesignerParamExpression x) => x.ParamGuid == tankSettings.LimitTypeExprOnParkLoweringGuid);
				if (parkLoweringExpr != null)
				{
					comboBoxEditAdditionalLimitLoweringOnPark.EditValue = LabelTexts.str_Litres + ". " + parkLoweringExpr.ExpressionTitle;
				}
			}
			comboBoxEditAdditionalLimitLoweringOnPark_SelectedIndexChanged(null, null);
			spinEditOffLimitInMovingLowering.EditValue = tankSettings.OffLimitInMovingLowering;
			spinEditOnLimitInMovingLowering.EditValue = tankSettings.OnLimitInMovingLowering;
			spinEditOffLimitOnParkLowering.EditValue = tankSettings.OffLimitOnParkLowering;
			spinEditOnLimitOnParkLowering.EditValue = tankSettings.OnLimitOnParkLowering;
		}

		/// <summary>
		/// Ties the lowering additional-limit options to the checkbox. The criterion lookup is
		/// enabled, and the From/On captions and On spin editors are shown, only when it is
		/// checked. The From spin editors are not touched here; their Enabled state comes from the
		/// limit-row combos.
		/// </summary>
		private void checkEditLoweringLimitDO_CheckedChanged(object sender, EventArgs e)
		{
			lookUpEditDetectCriterionLowering.Enabled = checkEditLoweringLimitDO.Checked;
			labelControl8.Visible = (labelControl9.Visible = checkEditLoweringLimitDO.Checked);
			spinEditOnLimitInMovingLowering.Visible = (spinEditOnLimitOnParkLowering.Visible = checkEditLoweringLimitDO.Checked);
		}

		/// <summary>
		/// The off and on limit editors are enabled for any index other than 0 (None), including -1
		/// when nothing is selected.
		/// </summary>
		private void comboBoxEditAdditionalLimitRaisingRelTo_SelectedIndexChanged(object sender, EventArgs e)
		{
			spinEditOffLimitInMovingRaising.Enabled = (spinEditOnLimitInMovingRaising.Enabled = comboBoxEditAdditionalLimitRaisingRelTo.SelectedIndex != 0);
		}

		private void comboBoxEditAdditionalLimitRaisingOnPark_SelectedIndexChanged(object sender, EventArgs e)
		{
			spinEditOffLimitOnParkRaising.Enabled = (spinEditOnLimitOnParkRaising.Enabled = comboBoxEditAdditionalLimitRaisingOnPark.SelectedIndex != 0);
		}

		private void comboBoxEditAdditionalLimitLoweringRelTo_SelectedIndexChanged(object sender, EventArgs e)
		{
			spinEditOffLimitInMovingLowering.Enabled = (spinEditOnLimitInMovingLowering.Enabled = comboBoxEditAdditionalLimitLoweringRelTo.SelectedIndex != 0);
		}

		private void comboBoxEditAdditionalLimitLoweringOnPark_SelectedIndexChanged(object sender, EventArgs e)
		{
			spinEditOffLimitOnParkLowering.Enabled = (spinEditOnLimitOnParkLowering.Enabled = comboBoxEditAdditionalLimitLoweringOnPark.SelectedIndex != 0);
		}

		/// <summary>
		/// Disposes the designer container when present, then the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the Raising and Lowering groups in a scrollable area, each stacking a type
		/// panel, a contrast/back-change panel and an additional-limit panel. It also sets the
		/// editor ranges the settings rely on: back-change time 10–600 seconds (default 600),
		/// contrast value up to 20 (default 0), limit values up to 9999999 (default 1000), and tank
		/// volume 1–9999999 as integers. It wires Load to SetDefaultDetectionTypes.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
			this.lookUpEditDetectCriterionRaising = new DevExpress.XtraEditors.LookUpEdit();
			this.checkEditRaisingLimitDO = new DevExpress.XtraEditors.CheckEdit();
			this.spinEditOnLimitOnParkRaising = new DevExpress.XtraEditors.SpinEdit();
			this.spinEditOnLimitInMovingRaising = new DevExpress.XtraEditors.SpinEdit();
			this.spinEditOffLimitOnParkRaising = new DevExpress.XtraEditors.SpinEdit();
			this.spinEditOffLimitInMovingRaising = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
			this.comboBoxEditAdditionalLimitRaisingRelTo = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEditAdditionalLimitRaisingOnPark = new DevExpress.XtraEditors.ComboBoxEdit();
			this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
			this.spinEditBackChangeTime = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
			this.lookUpEditDefaultTolerantBackChangeSignForRaising = new DevExpress.XtraEditors.LookUpEdit();
			this.checkEditHasToleranceBackChange = new DevExpress.XtraEditors.CheckEdit();
			this.spinEditToleranceValueIfAbove = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.lookUpEditTypeRaising = new DevExpress.XtraEditors.LookUpEdit();
			this.spinEditRaisingLimitDO = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl10 = new DevExpress.XtraEditors.PanelControl();
			this.lookUpEditDetectCriterionLowering = new DevExpress.XtraEditors.LookUpEdit();
			this.checkEditLoweringLimitDO = new DevExpress.XtraEditors.CheckEdit();
			this.spinEditOnLimitOnParkLowering = new DevExpress.XtraEditors.SpinEdit();
			this.spinEditOnLimitInMovingLowering = new DevExpress.XtraEditors.SpinEdit();
			this.spinEditOffLimitOnParkLowering = new DevExpress.XtraEditors.SpinEdit();
			this.spinEditOffLimitInMovingLowering = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
			this.comboBoxEditAdditionalLimitLoweringRelTo = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEditAdditionalLimitLoweringOnPark = new DevExpress.XtraEditors.ComboBoxEdit();
			this.panelControl9 = new DevExpress.XtraEditors.PanelControl();
			this.spinEditBackChangeTimeLowering = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
			this.lookUpEditDefaultTolerantBackChangeSignForLowering = new DevExpress.XtraEditors.LookUpEdit();
			this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
			this.checkEditHasToleranceBackChangeLowering = new DevExpress.XtraEditors.CheckEdit();
			this.spinEditToleranceValueIfAbove2 = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl12 = new DevExpress.XtraEditors.PanelControl();
			this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
			this.lookUpEditTypelowering = new DevExpress.XtraEditors.LookUpEdit();
			this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
			this.spinEditDownLimitDO = new DevExpress.XtraEditors.SpinEdit();
			this.labelControlParam = new DevExpress.XtraEditors.LabelControl();
			this.labelControlTankVolume = new DevExpress.XtraEditors.LabelControl();
			this.checkEditPresentDataAsFuelUp = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditPresentDataAsVolume = new DevExpress.XtraEditors.CheckEdit();
			this.labelControlPresentVolumeAs = new DevExpress.XtraEditors.LabelControl();
			this.valueOrReestrPopupContainerForGridVoRPTankVolume = new ValueOrReestrPopupContainer();
			this.groupControlLowering = new DevExpress.XtraEditors.GroupControl();
			this.groupControlRaising = new DevExpress.XtraEditors.GroupControl();
			this.xtraScrollableControlTankParams = new DevExpress.XtraEditors.XtraScrollableControl();
			((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
			this.panelBaseParam.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
			this.panelControl6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditDetectCriterionRaising.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditRaisingLimitDO.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditOnLimitOnParkRaising.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditOnLimitInMovingRaising.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditOffLimitOnParkRaising.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditOffLimitInMovingRaising.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAdditionalLimitRaisingRelTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAdditionalLimitRaisingOnPark.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
			this.panelControl8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinEditBackChangeTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditDefaultTolerantBackChangeSignForRaising.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditHasToleranceBackChange.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditToleranceValueIfAbove.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
			this.panelControl5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditTypeRaising.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditRaisingLimitDO.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl10)).BeginInit();
			this.panelControl10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditDetectCriterionLowering.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditLoweringLimitDO.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditOnLimitOnParkLowering.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditOnLimitInMovingLowering.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditOffLimitOnParkLowering.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditOffLimitInMovingLowering.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAdditionalLimitLoweringRelTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAdditionalLimitLoweringOnPark.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl9)).BeginInit();
			this.panelControl9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinEditBackChangeTimeLowering.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditDefaultTolerantBackChangeSignForLowering.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditHasToleranceBackChangeLowering.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditToleranceValueIfAbove2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl12)).BeginInit();
			this.panelControl12.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditTypelowering.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditDownLimitDO.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPresentDataAsFuelUp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPresentDataAsVolume.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.valueOrReestrPopupContainerForGridVoRPTankVolume.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlLowering)).BeginInit();
			this.groupControlLowering.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControlRaising)).BeginInit();
			this.groupControlRaising.SuspendLayout();
			this.xtraScrollableControlTankParams.SuspendLayout();
			this.SuspendLayout();
			this.panelLeft.Size = new System.Drawing.Size(92, 581);
			this.panelLeft.Visible = false;
			this.panelBaseParam.Controls.Add(this.xtraScrollableControlTankParams);
			this.panelBaseParam.Controls.Add(this.valueOrReestrPopupContainerForGridVoRPTankVolume);
			this.panelBaseParam.Controls.Add(this.checkEditPresentDataAsFuelUp);
			this.panelBaseParam.Controls.Add(this.labelControlTankVolume);
			this.panelBaseParam.Controls.Add(this.labelControlParam);
			this.panelBaseParam.Controls.Add(this.labelControlPresentVolumeAs);
			this.panelBaseParam.Controls.Add(this.checkEditPresentDataAsVolume);
			this.panelBaseParam.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBaseParam.Size = new System.Drawing.Size(644, 581);
			this.panelBaseParam.Controls.SetChildIndex(this.lblDataSource, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.checkEditPresentDataAsVolume, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.labelControlPresentVolumeAs, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.labelControlParam, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.labelControlTankVolume, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.checkEditPresentDataAsFuelUp, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.valueOrReestrPopupContainerForGridVoRPTankVolume, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.ContainerEditParam, 0);
			this.panelBaseParam.Controls.SetChildIndex(this.xtraScrollableControlTankParams, 0);
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelMain.Location = new System.Drawing.Point(715, 0);
			this.panelMain.Size = new System.Drawing.Size(21, 581);
			this.panelMain.Visible = false;
			this.ContainerEditParam.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left);
			this.ContainerEditParam.Location = new System.Drawing.Point(6, 30);
			this.ContainerEditParam.Size = new System.Drawing.Size(352, 20);
			this.lblDataSource.Visible = false;
			this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl6.Controls.Add(this.lookUpEditDetectCriterionRaising);
			this.panelControl6.Controls.Add(this.checkEditRaisingLimitDO);
			this.panelControl6.Controls.Add(this.spinEditOnLimitOnParkRaising);
			this.panelControl6.Controls.Add(this.spinEditOnLimitInMovingRaising);
			this.panelControl6.Controls.Add(this.spinEditOffLimitOnParkRaising);
			this.panelControl6.Controls.Add(this.spinEditOffLimitInMovingRaising);
			this.panelControl6.Controls.Add(this.labelControl5);
			this.panelControl6.Controls.Add(this.labelControl4);
			this.panelControl6.Controls.Add(this.labelControl3);
			this.panelControl6.Controls.Add(this.labelControl6);
			this.panelControl6.Controls.Add(this.labelControl13);
			this.panelControl6.Controls.Add(this.comboBoxEditAdditionalLimitRaisingRelTo);
			this.panelControl6.Controls.Add(this.comboBoxEditAdditionalLimitRaisingOnPark);
			this.panelControl6.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl6.Location = new System.Drawing.Point(2, 127);
			this.panelControl6.Margin = new System.Windows.Forms.Padding(0);
			this.panelControl6.Name = "panelControl6";
			this.panelControl6.Size = new System.Drawing.Size(634, 105);
			this.panelControl6.TabIndex = 7;
			this.panelControl6.Visible = false;
			this.lookUpEditDetectCriterionRaising.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lookUpEditDetectCriterionRaising.Enabled = false;
			this.lookUpEditDetectCriterionRaising.Location = new System.Drawing.Point(177, 1);
			this.lookUpEditDetectCriterionRaising.Name = "lookUpEditDetectCriterionRaising";
			this.lookUpEditDetectCriterionRaising.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.lookUpEditDetectCriterionRaising.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
			{
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ExpressionTitle", "ExpressionTitle")
			});
			this.lookUpEditDetectCriterionRaising.Properties.DisplayMember = "ExpressionTitle";
			this.lookUpEditDetectCriterionRaising.Properties.NullText = "";
			this.lookUpEditDetectCriterionRaising.Properties.ShowFooter = false;
			this.lookUpEditDetectCriterionRaising.Properties.ShowHeader = false;
			this.lookUpEditDetectCriterionRaising.Properties.ShowLines = false;
			this.lookUpEditDetectCriterionRaising.Properties.ValueMember = "ParamGuid";
			this.lookUpEditDetectCriterionRaising.Size = new System.Drawing.Size(444, 20);
			this.lookUpEditDetectCriterionRaising.TabIndex = 12;
			this.checkEditRaisingLimitDO.Location = new System.Drawing.Point(10, 1);
			this.checkEditRaisingLimitDO.Name = "checkEditRaisingLimitDO";
			this.checkEditRaisingLimitDO.Properties.Caption = "Additional limit";
			this.checkEditRaisingLimitDO.Size = new System.Drawing.Size(173, 19);
			this.checkEditRaisingLimitDO.TabIndex = 11;
			this.checkEditRaisingLimitDO.CheckedChanged += new EventHandler(this.checkEditRaisingLimitDO_CheckedChanged);
			this.spinEditOnLimitOnParkRaising.EditValue = new decimal(new int[] { 1000, 0, 0, 0 });
			this.spinEditOnLimitOnParkRaising.Enabled = false;
			this.spinEditOnLimitOnParkRaising.Location = new System.Drawing.Point(244, 70);
			this.spinEditOnLimitOnParkRaising.Margin = new System.Windows.Forms.Padding(0);
			this.spinEditOnLimitOnParkRaising.Name = "spinEditOnLimitOnParkRaising";
			this.spinEditOnLimitOnParkRaising.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			this.spinEditOnLimitOnParkRaising.Properties.Mask.EditMask = "d";
			this.spinEditOnLimitOnParkRaising.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEditOnLimitOnParkRaising.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
			this.spinEditOnLimitOnParkRaising.Size = new System.Drawing.Size(63, 20);
			this.spinEditOnLimitOnParkRaising.TabIndex = 10;
			this.spinEditOnLimitOnParkRaising.Visible = false;
			this.spinEditOnLimitInMovingRaising.EditValue = new decimal(new int[] { 1000, 0, 0, 0 });
			this.spinEditOnLimitInMovingRaising.Enabled = false;
			this.spinEditOnLimitInMovingRaising.Location = new System.Drawing.Point(244, 46);
			this.spinEditOnLimitInMovingRaising.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.spinEditOnLimitInMovingRaising.Name = "spinEditOnLimitInMovingRaising";
			this.spinEditOnLimitInMovingRaising.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			this.spinEditOnLimitInMovingRaising.Properties.Mask.EditMask = "d";
			this.spinEditOnLimitInMovingRaising.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEditOnLimitInMovingRaising.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
			this.spinEditOnLimitInMovingRaising.Size = new System.Drawing.Size(63, 20);
			this.spinEditOnLimitInMovingRaising.TabIndex = 9;
			this.spinEditOnLimitInMovingRaising.Visible = false;
			this.spinEditOffLimitOnParkRaising.EditValue = new decimal(new int[] { 1000, 0, 0, 0 });
			this.spinEditOffLimitOnParkRaising.Enabled = false;
			this.spinEditOffLimitOnParkRaising.Location = new System.Drawing.Point(177, 70);
			this.spinEditOffLimitOnParkRaising.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.spinEditOffLimitOnParkRaising.Name = "spinEditOffLimitOnParkRaising";
			this.spinEditOffLimitOnParkRaising.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			this.spinEditOffLimitOnParkRaising.Properties.Mask.EditMask = "d";
			this.spinEditOffLimitOnParkRaising.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEditOffLimitOnParkRaising.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
			this.spinEditOffLimitOnParkRaising.Size = new System.Drawing.Size(63, 20);
			this.spinEditOffLimitOnParkRaising.TabIndex = 8;
			this.spinEditOffLimitInMovingRaising.EditValue = new decimal(new int[] { 1000, 0, 0, 0 });
			this.spinEditOffLimitInMovingRaising.Enabled = false;
			this.spinEditOffLimitInMovingRaising.Location = new System.Drawing.Point(177, 46);
			this.spinEditOffLimitInMovingRaising.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			this.spinEditOffLimitInMovingRaising.Name = "spinEditOffLimitInMovingRaising";
			this.spinEditOffLimitInMovingRaising.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			this.spinEditOffLimitInMovingRaising.Properties.Mask.EditMask = "d";
			this.spinEditOffLimitInMovingRaising.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEditOffLimitInMovingRaising.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
			this.spinEditOffLimitInMovingRaising.Size = new System.Drawing.Size(63, 20);
			this.spinEditOffLimitInMovingRaising.TabIndex = 2;
			this.labelControl5.Location = new System.Drawing.Point(244, 27);
			this.labelControl5.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(18, 13);
			this.labelControl5.TabIndex = 5;
			this.labelControl5.Text = "On";
			this.labelControl5.Visible = false;
			this.labelControl4.Location = new System.Drawing.Point(177, 27);
			this.labelControl4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(20, 13);
			this.labelControl4.TabIndex = 4;
			this.labelControl4.Text = "From";
			this.labelControl4.Visible = false;
			this.labelControl3.Location = new System.Drawing.Point(10, 73);
			this.labelControl3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(42, 13);
			this.labelControl3.TabIndex = 3;
			this.labelControl3.Text = "Relative:";
			this.labelControl6.Location = new System.Drawing.Point(10, 49);
			this.labelControl6.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(51, 13);
			this.labelControl6.TabIndex = 2;
			this.labelControl6.Text = "Metrology";
			this.labelControl13.Location = new System.Drawing.Point(66, 27);
			this.labelControl13.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelControl13.Name = "labelControl13";
			this.labelControl13.Size = new System.Drawing.Size(59, 13);
			this.labelControl13.TabIndex = 1;
			this.labelControl13.Text = "Relative to";
			this.comboBoxEditAdditionalLimitRaisingRelTo.Location = new System.Drawing.Point(66, 46);
			this.comboBoxEditAdditionalLimitRaisingRelTo.Margin = new System.Windows.Forms.Padding(0, 0, 9, 4);
			this.comboBoxEditAdditionalLimitRaisingRelTo.Name = "comboBoxEditAdditionalLimitRaisingRelTo";
			this.comboBoxEditAdditionalLimitRaisingRelTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.comboBoxEditAdditionalLimitRaisingRelTo.Properties.PopupSizeable = true;
			this.comboBoxEditAdditionalLimitRaisingRelTo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEditAdditionalLimitRaisingRelTo.Size = new System.Drawing.Size(102, 20);
			this.comboBoxEditAdditionalLimitRaisingRelTo.TabIndex = 6;
			this.comboBoxEditAdditionalLimitRaisingRelTo.SelectedIndexChanged += new EventHandler(this.comboBoxEditAdditionalLimitRaisingRelTo_SelectedIndexChanged);
			this.comboBoxEditAdditionalLimitRaisingOnPark.Location = new System.Drawing.Point(66, 70);
			this.comboBoxEditAdditionalLimitRaisingOnPark.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
			this.comboBoxEditAdditionalLimitRaisingOnPark.Name = "comboBoxEditAdditionalLimitRaisingOnPark";
			this.comboBoxEditAdditionalLimitRaisingOnPark.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.comboBoxEditAdditionalLimitRaisingOnPark.Properties.PopupSizeable = true;
			this.comboBoxEditAdditionalLimitRaisingOnPark.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEditAdditionalLimitRaisingOnPark.Size = new System.Drawing.Size(102, 20);
			this.comboBoxEditAdditionalLimitRaisingOnPark.TabIndex = 7;
			this.comboBoxEditAdditionalLimitRaisingOnPark.SelectedIndexChanged += new EventHandler(this.comboBoxEditAdditionalLimitRaisingOnPark_SelectedIndexChanged);
			this.panelControl8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl8.Controls.Add(this.spinEditBackChangeTime);
			this.panelControl8.Controls.Add(this.labelControl24);
			this.panelControl8.Controls.Add(this.labelControl14);
			this.panelControl8.Controls.Add(this.lookUpEditDefaultTolerantBackChangeSignForRaising);
			this.panelControl8.Controls.Add(this.checkEditHasToleranceBackChange);
			this.panelControl8.Controls.Add(this.spinEditToleranceValueIfAbove);
			this.panelControl8.Controls.Add(this.labelControl16);
			this.panelControl8.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl8.Location = new System.Drawing.Point(2, 78);
			this.panelControl8.Margin = new System.Windows.Forms.Padding(0);
			this.panelControl8.Name = "panelControl8";
			this.panelControl8.Size = new System.Drawing.Size(634, 49);
			this.panelControl8.TabIndex = 5;
			this.panelControl8.Visible = false;
			this.spinEditBackChangeTime.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.spinEditBackChangeTime.EditValue = new decimal(new int[] { 600, 0, 0, 0 });
			this.spinEditBackChangeTime.Location = new System.Drawing.Point(567, 1);
			this.spinEditBackChangeTime.Margin = new System.Windows.Forms.Padding(0);
			this.spinEditBackChangeTime.Name = "spinEditBackChangeTime";
			this.spinEditBackChangeTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			this.spinEditBackChangeTime.Properties.Mask.EditMask = "d";
			this.spinEditBackChangeTime.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEditBackChangeTime.Properties.MaxLength = 3;
			this.spinEditBackChangeTime.Properties.MaxValue = new decimal(new int[] { 600, 0, 0, 0 });
			this.spinEditBackChangeTime.Properties.MinValue = new decimal(new int[] { 10, 0, 0, 0 });
			this.spinEditBackChangeTime.Size = new System.Drawing.Size(54, 20);
			this.spinEditBackChangeTime.TabIndex = 16;
			this.labelControl24.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.labelControl24.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl24.Location = new System.Drawing.Point(517, 1);
			this.labelControl24.Margin = new System.Windows.Forms.Padding(8, 0, 0, 4);
			this.labelControl24.Name = "labelControl24";
			this.labelControl24.Size = new System.Drawing.Size(50, 20);
			this.labelControl24.TabIndex = 15;
			this.labelControl24.Text = "Seconds";
			this.labelControl14.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.labelControl14.Appearance.Options.UseTextOptions = true;
			this.labelControl14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl14.Enabled = false;
			this.labelControl14.Location = new System.Drawing.Point(437, 1);
			this.labelControl14.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
			this.labelControl14.Name = "labelControl14";
			this.labelControl14.Size = new System.Drawing.Size(72, 20);
			this.labelControl14.TabIndex = 14;
			this.lookUpEditDefaultTolerantBackChangeSignForRaising.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lookUpEditDefaultTolerantBackChangeSignForRaising.Location = new System.Drawing.Point(111, 1);
			this.lookUpEditDefaultTolerantBackChangeSignForRaising.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.lookUpEditDefaultTolerantBackChangeSignForRaising.Name = "lookUpEditDefaultTolerantBackChangeSignForRaising";
			this.lookUpEditDefaultTolerantBackChangeSignForRaising.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.lookUpEditDefaultTolerantBackChangeSignForRaising.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.lookUpEditDefaultTolerantBackChangeSignForRaising.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
			{
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Title")
			});
			this.lookUpEditDefaultTolerantBackChangeSignForRaising.Properties.DisplayMember = "Name";
			this.lookUpEditDefaultTolerantBackChangeSignForRaising.Properties.NullText = "";
			this.lookUpEditDefaultTolerantBackChangeSignForRaising.Properties.ShowFooter = false;
			this.lookUpEditDefaultTolerantBackChangeSignForRaising.Properties.ShowHeader = false;
			this.lookUpEditDefaultTolerantBackChangeSignForRaising.Properties.ValueMember = "ItemId";
			this.lookUpEditDefaultTolerantBackChangeSignForRaising.Size = new System.Drawing.Size(242, 20);
			this.lookUpEditDefaultTolerantBackChangeSignForRaising.TabIndex = 13;
			this.lookUpEditDefaultTolerantBackChangeSignForRaising.EditValueChanged += new EventHandler(this.raisingParams_EditValueChanged);
			this.checkEditHasToleranceBackChange.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.checkEditHasToleranceBackChange.Location = new System.Drawing.Point(10, 22);
			this.checkEditHasToleranceBackChange.Name = "checkEditHasToleranceBackChange";
			this.checkEditHasToleranceBackChange.Properties.Caption = "Tolerate back change";
			this.checkEditHasToleranceBackChange.Size = new System.Drawing.Size(493, 19);
			this.checkEditHasToleranceBackChange.TabIndex = 12;
			this.spinEditToleranceValueIfAbove.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.spinEditToleranceValueIfAbove.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			this.spinEditToleranceValueIfAbove.Location = new System.Drawing.Point(361, 1);
			this.spinEditToleranceValueIfAbove.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.spinEditToleranceValueIfAbove.Name = "spinEditToleranceValueIfAbove";
			this.spinEditToleranceValueIfAbove.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			this.spinEditToleranceValueIfAbove.Properties.Mask.EditMask = "d";
			this.spinEditToleranceValueIfAbove.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEditToleranceValueIfAbove.Properties.MaxValue = new decimal(new int[] { 20, 0, 0, 0 });
			this.spinEditToleranceValueIfAbove.Size = new System.Drawing.Size(72, 20);
			this.spinEditToleranceValueIfAbove.TabIndex = 1;
			this.spinEditToleranceValueIfAbove.EditValueChanged += new EventHandler(this.raisingParams_EditValueChanged);
			this.labelControl16.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl16.Location = new System.Drawing.Point(10, 0);
			this.labelControl16.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelControl16.Name = "labelControl16";
			this.labelControl16.Size = new System.Drawing.Size(96, 20);
			this.labelControl16.TabIndex = 0;
			this.labelControl16.Text = "Contrast";
			this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl5.Controls.Add(this.labelControl2);
			this.panelControl5.Controls.Add(this.lookUpEditTypeRaising);
			this.panelControl5.Controls.Add(this.spinEditRaisingLimitDO);
			this.panelControl5.Controls.Add(this.labelControl1);
			this.panelControl5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl5.Location = new System.Drawing.Point(2, 20);
			this.panelControl5.Name = "panelControl5";
			this.panelControl5.Size = new System.Drawing.Size(634, 58);
			this.panelControl5.TabIndex = 6;
			this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl2.Enabled = false;
			this.labelControl2.Location = new System.Drawing.Point(190, 32);
			this.labelControl2.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(72, 20);
			this.labelControl2.TabIndex = 15;
			this.labelControl2.Visible = false;
			this.lookUpEditTypeRaising.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lookUpEditTypeRaising.Location = new System.Drawing.Point(10, 8);
			this.lookUpEditTypeRaising.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.lookUpEditTypeRaising.Name = "lookUpEditTypeRaising";
			this.lookUpEditTypeRaising.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.lookUpEditTypeRaising.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
			{
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Title")
			});
			this.lookUpEditTypeRaising.Properties.DisplayMember = "Name";
			this.lookUpEditTypeRaising.Properties.NullText = "";
			this.lookUpEditTypeRaising.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.lookUpEditTypeRaising.Properties.ShowFooter = false;
			this.lookUpEditTypeRaising.Properties.ShowHeader = false;
			this.lookUpEditTypeRaising.Properties.ValueMember = "ItemId";
			this.lookUpEditTypeRaising.Size = new System.Drawing.Size(611, 20);
			this.lookUpEditTypeRaising.TabIndex = 3;
			this.lookUpEditTypeRaising.EditValueChanged += new EventHandler(this.lookUpEditType_EditValueChanged);
			this.spinEditRaisingLimitDO.EditValue = new decimal(new int[] { 5, 0, 0, 0 });
			this.spinEditRaisingLimitDO.Location = new System.Drawing.Point(111, 32);
			this.spinEditRaisingLimitDO.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.spinEditRaisingLimitDO.Name = "spinEditRaisingLimitDO";
			this.spinEditRaisingLimitDO.Properties.Appearance.Options.UseTextOptions = true;
			this.spinEditRaisingLimitDO.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.spinEditRaisingLimitDO.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.spinEditRaisingLimitDO.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
			this.spinEditRaisingLimitDO.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEditRaisingLimitDO.Size = new System.Drawing.Size(72, 20);
			this.spinEditRaisingLimitDO.TabIndex = 1;
			this.spinEditRaisingLimitDO.Visible = false;
			this.spinEditRaisingLimitDO.EditValueChanged += new EventHandler(this.raisingParams_EditValueChanged);
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl1.Location = new System.Drawing.Point(10, 32);
			this.labelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(96, 20);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Minimalraising";
			this.labelControl1.Visible = false;
			this.panelControl10.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl10.Controls.Add(this.lookUpEditDetectCriterionLowering);
			this.panelControl10.Controls.Add(this.checkEditLoweringLimitDO);
			this.panelControl10.Controls.Add(this.spinEditOnLimitOnParkLowering);
			this.panelControl10.Controls.Add(this.spinEditOnLimitInMovingLowering);
			this.panelControl10.Controls.Add(this.spinEditOffLimitOnParkLowering);
			this.panelControl10.Controls.Add(this.spinEditOffLimitInMovingLowering);
			this.panelControl10.Controls.Add(this.labelControl9);
			this.panelControl10.Controls.Add(this.labelControl8);
			this.panelControl10.Controls.Add(this.labelControl10);
			this.panelControl10.Controls.Add(this.labelControl7);
			this.panelControl10.Controls.Add(this.labelControl18);
			this.panelControl10.Controls.Add(this.comboBoxEditAdditionalLimitLoweringRelTo);
			this.panelControl10.Controls.Add(this.comboBoxEditAdditionalLimitLoweringOnPark);
			this.panelControl10.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl10.Location = new System.Drawing.Point(2, 127);
			this.panelControl10.Margin = new System.Windows.Forms.Padding(0);
			this.panelControl10.Name = "panelControl10";
			this.panelControl10.Size = new System.Drawing.Size(634, 104);
			this.panelControl10.TabIndex = 10;
			this.panelControl10.Visible = false;
			this.lookUpEditDetectCriterionLowering.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lookUpEditDetectCriterionLowering.Enabled = false;
			this.lookUpEditDetectCriterionLowering.Location = new System.Drawing.Point(177, 1);
			this.lookUpEditDetectCriterionLowering.Name = "lookUpEditDetectCriterionLowering";
			this.lookUpEditDetectCriterionLowering.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.lookUpEditDetectCriterionLowering.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
			{
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ExpressionTitle", "ExpressionTitle")
			});
			this.lookUpEditDetectCriterionLowering.Properties.DisplayMember = "ExpressionTitle";
			this.lookUpEditDetectCriterionLowering.Properties.NullText = "";
			this.lookUpEditDetectCriterionLowering.Properties.ShowFooter = false;
			this.lookUpEditDetectCriterionLowering.Properties.ShowHeader = false;
			this.lookUpEditDetectCriterionLowering.Properties.ShowLines = false;
			this.lookUpEditDetectCriterionLowering.Properties.ValueMember = "ParamGuid";
			this.lookUpEditDetectCriterionLowering.Size = new System.Drawing.Size(444, 20);
			this.lookUpEditDetectCriterionLowering.TabIndex = 12;
			this.checkEditLoweringLimitDO.Location = new System.Drawing.Point(10, 1);
			this.checkEditLoweringLimitDO.Name = "checkEditLoweringLimitDO";
			this.checkEditLoweringLimitDO.Properties.Caption = "Additional limit";
			this.checkEditLoweringLimitDO.Size = new System.Drawing.Size(147, 19);
			this.checkEditLoweringLimitDO.TabIndex = 11;
			this.checkEditLoweringLimitDO.CheckedChanged += new EventHandler(this.checkEditLoweringLimitDO_CheckedChanged);
			this.spinEditOnLimitOnParkLowering.EditValue = new decimal(new int[] { 1000, 0, 0, 0 });
			this.spinEditOnLimitOnParkLowering.Enabled = false;
			this.spinEditOnLimitOnParkLowering.Location = new System.Drawing.Point(244, 70);
			this.spinEditOnLimitOnParkLowering.Margin = new System.Windows.Forms.Padding(0);
			this.spinEditOnLimitOnParkLowering.Name = "spinEditOnLimitOnParkLowering";
			this.spinEditOnLimitOnParkLowering.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			this.spinEditOnLimitOnParkLowering.Properties.Mask.EditMask = "d";
			this.spinEditOnLimitOnParkLowering.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEditOnLimitOnParkLowering.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
			this.spinEditOnLimitOnParkLowering.Size = new System.Drawing.Size(63, 20);
			this.spinEditOnLimitOnParkLowering.TabIndex = 10;
			this.spinEditOnLimitOnParkLowering.Visible = false;
			this.spinEditOnLimitInMovingLowering.EditValue = new decimal(new int[] { 1000, 0, 0, 0 });
			this.spinEditOnLimitInMovingLowering.Enabled = false;
			this.spinEditOnLimitInMovingLowering.Location = new System.Drawing.Point(244, 46);
			this.spinEditOnLimitInMovingLowering.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.spinEditOnLimitInMovingLowering.Name = "spinEditOnLimitInMovingLowering";
			this.spinEditOnLimitInMovingLowering.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			this.spinEditOnLimitInMovingLowering.Properties.Mask.EditMask = "d";
			this.spinEditOnLimitInMovingLowering.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEditOnLimitInMovingLowering.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
			this.spinEditOnLimitInMovingLowering.Size = new System.Drawing.Size(63, 20);
			this.spinEditOnLimitInMovingLowering.TabIndex = 9;
			this.spinEditOnLimitInMovingLowering.Visible = false;
			this.spinEditOffLimitOnParkLowering.EditValue = new decimal(new int[] { 1000, 0, 0, 0 });
			this.spinEditOffLimitOnParkLowering.Enabled = false;
			this.spinEditOffLimitOnParkLowering.Location = new System.Drawing.Point(177, 70);
			this.spinEditOffLimitOnParkLowering.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.spinEditOffLimitOnParkLowering.Name = "spinEditOffLimitOnParkLowering";
			this.spinEditOffLimitOnParkLowering.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			this.spinEditOffLimitOnParkLowering.Properties.Mask.EditMask = "d";
			this.spinEditOffLimitOnParkLowering.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEditOffLimitOnParkLowering.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
			this.spinEditOffLimitOnParkLowering.Size = new System.Drawing.Size(63, 20);
			this.spinEditOffLimitOnParkLowering.TabIndex = 8;
			this.spinEditOffLimitInMovingLowering.EditValue = new decimal(new int[] { 1000, 0, 0, 0 });
			this.spinEditOffLimitInMovingLowering.Enabled = false;
			this.spinEditOffLimitInMovingLowering.Location = new System.Drawing.Point(177, 46);
			this.spinEditOffLimitInMovingLowering.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			this.spinEditOffLimitInMovingLowering.Name = "spinEditOffLimitInMovingLowering";
			this.spinEditOffLimitInMovingLowering.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			this.spinEditOffLimitInMovingLowering.Properties.Mask.EditMask = "d";
			this.spinEditOffLimitInMovingLowering.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEditOffLimitInMovingLowering.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
			this.spinEditOffLimitInMovingLowering.Size = new System.Drawing.Size(63, 20);
			this.spinEditOffLimitInMovingLowering.TabIndex = 2;
			this.labelControl9.Location = new System.Drawing.Point(244, 27);
			this.labelControl9.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelControl9.Name = "labelControl9";
			this.labelControl9.Size = new System.Drawing.Size(18, 13);
			this.labelControl9.TabIndex = 5;
			this.labelControl9.Text = "On";
			this.labelControl9.Visible = false;
			this.labelControl8.Location = new System.Drawing.Point(177, 27);
			this.labelControl8.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelControl8.Name = "labelControl8";
			this.labelControl8.Size = new System.Drawing.Size(20, 13);
			this.labelControl8.TabIndex = 4;
			this.labelControl8.Text = "From";
			this.labelControl8.Visible = false;
			this.labelControl10.Location = new System.Drawing.Point(10, 73);
			this.labelControl10.Margin = new System.Windows.Forms.Padding(0);
			this.labelControl10.Name = "labelControl10";
			this.labelControl10.Size = new System.Drawing.Size(42, 13);
			this.labelControl10.TabIndex = 3;
			this.labelControl10.Text = "Relative:";
			this.labelControl7.Location = new System.Drawing.Point(10, 49);
			this.labelControl7.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(51, 13);
			this.labelControl7.TabIndex = 2;
			this.labelControl7.Text = "Metrology";
			this.labelControl18.Location = new System.Drawing.Point(66, 27);
			this.labelControl18.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelControl18.Name = "labelControl18";
			this.labelControl18.Size = new System.Drawing.Size(68, 13);
			this.labelControl18.TabIndex = 1;
			this.labelControl18.Text = "Limit type";
			this.comboBoxEditAdditionalLimitLoweringRelTo.Location = new System.Drawing.Point(66, 46);
			this.comboBoxEditAdditionalLimitLoweringRelTo.Margin = new System.Windows.Forms.Padding(0, 0, 9, 4);
			this.comboBoxEditAdditionalLimitLoweringRelTo.Name = "comboBoxEditAdditionalLimitLoweringRelTo";
			this.comboBoxEditAdditionalLimitLoweringRelTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.comboBoxEditAdditionalLimitLoweringRelTo.Properties.PopupSizeable = true;
			this.comboBoxEditAdditionalLimitLoweringRelTo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEditAdditionalLimitLoweringRelTo.Size = new System.Drawing.Size(102, 20);
			this.comboBoxEditAdditionalLimitLoweringRelTo.TabIndex = 6;
			this.comboBoxEditAdditionalLimitLoweringRelTo.SelectedIndexChanged += new EventHandler(this.comboBoxEditAdditionalLimitLoweringRelTo_SelectedIndexChanged);
			this.comboBoxEditAdditionalLimitLoweringOnPark.Location = new System.Drawing.Point(66, 70);
			this.comboBoxEditAdditionalLimitLoweringOnPark.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
			this.comboBoxEditAdditionalLimitLoweringOnPark.Name = "comboBoxEditAdditionalLimitLoweringOnPark";
			this.comboBoxEditAdditionalLimitLoweringOnPark.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.comboBoxEditAdditionalLimitLoweringOnPark.Properties.PopupSizeable = true;
			this.comboBoxEditAdditionalLimitLoweringOnPark.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEditAdditionalLimitLoweringOnPark.Size = new System.Drawing.Size(102, 20);
			this.comboBoxEditAdditionalLimitLoweringOnPark.TabIndex = 7;
			this.comboBoxEditAdditionalLimitLoweringOnPark.SelectedIndexChanged += new EventHandler(this.comboBoxEditAdditionalLimitLoweringOnPark_SelectedIndexChanged);
			this.panelControl9.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl9.Controls.Add(this.spinEditBackChangeTimeLowering);
			this.panelControl9.Controls.Add(this.labelControl22);
			this.panelControl9.Controls.Add(this.lookUpEditDefaultTolerantBackChangeSignForLowering);
			this.panelControl9.Controls.Add(this.labelControl23);
			this.panelControl9.Controls.Add(this.checkEditHasToleranceBackChangeLowering);
			this.panelControl9.Controls.Add(this.spinEditToleranceValueIfAbove2);
			this.panelControl9.Controls.Add(this.labelControl17);
			this.panelControl9.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl9.Location = new System.Drawing.Point(2, 78);
			this.panelControl9.Margin = new System.Windows.Forms.Padding(0);
			this.panelControl9.Name = "panelControl9";
			this.panelControl9.Size = new System.Drawing.Size(634, 49);
			this.panelControl9.TabIndex = 8;
			this.panelControl9.Visible = false;
			this.spinEditBackChangeTimeLowering.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.spinEditBackChangeTimeLowering.EditValue = new decimal(new int[] { 600, 0, 0, 0 });
			this.spinEditBackChangeTimeLowering.Location = new System.Drawing.Point(567, 1);
			this.spinEditBackChangeTimeLowering.Margin = new System.Windows.Forms.Padding(0);
			this.spinEditBackChangeTimeLowering.Name = "spinEditBackChangeTimeLowering";
			this.spinEditBackChangeTimeLowering.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			this.spinEditBackChangeTimeLowering.Properties.Mask.EditMask = "d";
			this.spinEditBackChangeTimeLowering.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEditBackChangeTimeLowering.Properties.MaxLength = 3;
			this.spinEditBackChangeTimeLowering.Properties.MaxValue = new decimal(new int[] { 600, 0, 0, 0 });
			this.spinEditBackChangeTimeLowering.Properties.MinValue = new decimal(new int[] { 10, 0, 0, 0 });
			this.spinEditBackChangeTimeLowering.Size = new System.Drawing.Size(54, 20);
			this.spinEditBackChangeTimeLowering.TabIndex = 17;
			this.labelControl22.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.labelControl22.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl22.Location = new System.Drawing.Point(517, 1);
			this.labelControl22.Margin = new System.Windows.Forms.Padding(8, 0, 0, 4);
			this.labelControl22.Name = "labelControl22";
			this.labelControl22.Size = new System.Drawing.Size(50, 20);
			this.labelControl22.TabIndex = 16;
			this.labelControl22.Text = "Seconds";
			this.lookUpEditDefaultTolerantBackChangeSignForLowering.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lookUpEditDefaultTolerantBackChangeSignForLowering.Location = new System.Drawing.Point(111, 1);
			this.lookUpEditDefaultTolerantBackChangeSignForLowering.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.lookUpEditDefaultTolerantBackChangeSignForLowering.Name = "lookUpEditDefaultTolerantBackChangeSignForLowering";
			this.lookUpEditDefaultTolerantBackChangeSignForLowering.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.lookUpEditDefaultTolerantBackChangeSignForLowering.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.lookUpEditDefaultTolerantBackChangeSignForLowering.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
			{
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Title")
			});
			this.lookUpEditDefaultTolerantBackChangeSignForLowering.Properties.DisplayMember = "Name";
			this.lookUpEditDefaultTolerantBackChangeSignForLowering.Properties.NullText = "";
			this.lookUpEditDefaultTolerantBackChangeSignForLowering.Properties.ShowFooter = false;
			this.lookUpEditDefaultTolerantBackChangeSignForLowering.Properties.ShowHeader = false;
			this.lookUpEditDefaultTolerantBackChangeSignForLowering.Properties.ValueMember = "ItemId";
			this.lookUpEditDefaultTolerantBackChangeSignForLowering.Size = new System.Drawing.Size(242, 20);
			this.lookUpEditDefaultTolerantBackChangeSignForLowering.TabIndex = 15;
			this.lookUpEditDefaultTolerantBackChangeSignForLowering.EditValueChanged += new EventHandler(this.loweringParams_EditValueChanged);
			this.labelControl23.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.labelControl23.Appearance.Options.UseTextOptions = true;
			this.labelControl23.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl23.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl23.Enabled = false;
			this.labelControl23.Location = new System.Drawing.Point(437, 1);
			this.labelControl23.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelControl23.Name = "labelControl23";
			this.labelControl23.Size = new System.Drawing.Size(72, 20);
			this.labelControl23.TabIndex = 14;
			this.checkEditHasToleranceBackChangeLowering.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.checkEditHasToleranceBackChangeLowering.Location = new System.Drawing.Point(10, 22);
			this.checkEditHasToleranceBackChangeLowering.Name = "checkEditHasToleranceBackChangeLowering";
			this.checkEditHasToleranceBackChangeLowering.Properties.Caption = "Tolerate back change";
			this.checkEditHasToleranceBackChangeLowering.Size = new System.Drawing.Size(493, 19);
			this.checkEditHasToleranceBackChangeLowering.TabIndex = 13;
			this.spinEditToleranceValueIfAbove2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.spinEditToleranceValueIfAbove2.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			this.spinEditToleranceValueIfAbove2.Location = new System.Drawing.Point(361, 1);
			this.spinEditToleranceValueIfAbove2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.spinEditToleranceValueIfAbove2.Name = "spinEditToleranceValueIfAbove2";
			this.spinEditToleranceValueIfAbove2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			this.spinEditToleranceValueIfAbove2.Properties.Mask.EditMask = "d";
			this.spinEditToleranceValueIfAbove2.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEditToleranceValueIfAbove2.Properties.MaxValue = new decimal(new int[] { 20, 0, 0, 0 });
			this.spinEditToleranceValueIfAbove2.Size = new System.Drawing.Size(72, 20);
			this.spinEditToleranceValueIfAbove2.TabIndex = 1;
			this.spinEditToleranceValueIfAbove2.EditValueChanged += new EventHandler(this.loweringParams_EditValueChanged);
			this.labelControl17.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl17.Location = new System.Drawing.Point(10, 0);
			this.labelControl17.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelControl17.Name = "labelControl17";
			this.labelControl17.Size = new System.Drawing.Size(96, 20);
			this.labelControl17.TabIndex = 0;
			this.labelControl17.Text = "Contrast";
			this.panelControl12.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl12.Controls.Add(this.labelControl28);
			this.panelControl12.Controls.Add(this.lookUpEditTypelowering);
			this.panelControl12.Controls.Add(this.labelControl29);
			this.panelControl12.Controls.Add(this.spinEditDownLimitDO);
			this.panelControl12.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl12.Location = new System.Drawing.Point(2, 20);
			this.panelControl12.Name = "panelControl12";
			this.panelControl12.Size = new System.Drawing.Size(634, 58);
			this.panelControl12.TabIndex = 9;
			this.labelControl28.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl28.Enabled = false;
			this.labelControl28.Location = new System.Drawing.Point(190, 33);
			this.labelControl28.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
			this.labelControl28.Name = "labelControl28";
			this.labelControl28.Size = new System.Drawing.Size(72, 20);
			this.labelControl28.TabIndex = 16;
			this.labelControl28.Visible = false;
			this.lookUpEditTypelowering.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lookUpEditTypelowering.Location = new System.Drawing.Point(10, 8);
			this.lookUpEditTypelowering.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.lookUpEditTypelowering.Name = "lookUpEditTypelowering";
			this.lookUpEditTypelowering.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.lookUpEditTypelowering.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
			{
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Title")
			});
			this.lookUpEditTypelowering.Properties.DisplayMember = "Name";
			this.lookUpEditTypelowering.Properties.NullText = "";
			this.lookUpEditTypelowering.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.lookUpEditTypelowering.Properties.ShowFooter = false;
			this.lookUpEditTypelowering.Properties.ShowHeader = false;
			this.lookUpEditTypelowering.Properties.ValueMember = "ItemId";
			this.lookUpEditTypelowering.Size = new System.Drawing.Size(611, 20);
			this.lookUpEditTypelowering.TabIndex = 3;
			this.lookUpEditTypelowering.EditValueChanged += new EventHandler(this.lookUpEditType_EditValueChanged);
			this.labelControl29.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl29.Location = new System.Drawing.Point(10, 32);
			this.labelControl29.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelControl29.Name = "labelControl29";
			this.labelControl29.Size = new System.Drawing.Size(96, 20);
			this.labelControl29.TabIndex = 0;
			this.labelControl29.Text = "Minimaldescent";
			this.labelControl29.Visible = false;
			this.spinEditDownLimitDO.EditValue = new decimal(new int[] { 5, 0, 0, 0 });
			this.spinEditDownLimitDO.Location = new System.Drawing.Point(111, 33);
			this.spinEditDownLimitDO.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.spinEditDownLimitDO.Name = "spinEditDownLimitDO";
			this.spinEditDownLimitDO.Properties.Appearance.Options.UseTextOptions = true;
			this.spinEditDownLimitDO.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.spinEditDownLimitDO.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.spinEditDownLimitDO.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
			this.spinEditDownLimitDO.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEditDownLimitDO.Size = new System.Drawing.Size(72, 20);
			this.spinEditDownLimitDO.TabIndex = 1;
			this.spinEditDownLimitDO.Visible = false;
			this.spinEditDownLimitDO.EditValueChanged += new EventHandler(this.loweringParams_EditValueChanged);
			this.labelControlParam.Location = new System.Drawing.Point(7, 10);
			this.labelControlParam.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelControlParam.Name = "labelControlParam";
			this.labelControlParam.Size = new System.Drawing.Size(29, 13);
			this.labelControlParam.TabIndex = 4;
			this.labelControlParam.Text = "Source";
			this.labelControlTankVolume.Location = new System.Drawing.Point(8, 59);
			this.labelControlTankVolume.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelControlTankVolume.Name = "labelControlTankVolume";
			this.labelControlTankVolume.Size = new System.Drawing.Size(64, 13);
			this.labelControlTankVolume.TabIndex = 12;
			this.labelControlTankVolume.Text = "Criterion:";
			this.labelControlTankVolume.Visible = false;
			this.checkEditPresentDataAsFuelUp.EditValue = true;
			this.checkEditPresentDataAsFuelUp.Location = new System.Drawing.Point(161, 56);
			this.checkEditPresentDataAsFuelUp.Name = "checkEditPresentDataAsFuelUp";
			this.checkEditPresentDataAsFuelUp.Properties.Caption = "Fuel-up";
			this.checkEditPresentDataAsFuelUp.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.checkEditPresentDataAsFuelUp.Properties.RadioGroupIndex = 0;
			this.checkEditPresentDataAsFuelUp.Size = new System.Drawing.Size(83, 19);
			this.checkEditPresentDataAsFuelUp.TabIndex = 8;
			this.checkEditPresentDataAsFuelUp.Visible = false;
			this.checkEditPresentDataAsVolume.Location = new System.Drawing.Point(250, 56);
			this.checkEditPresentDataAsVolume.Name = "checkEditPresentDataAsVolume";
			this.checkEditPresentDataAsVolume.Properties.Caption = "Volume";
			this.checkEditPresentDataAsVolume.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.checkEditPresentDataAsVolume.Properties.RadioGroupIndex = 0;
			this.checkEditPresentDataAsVolume.Size = new System.Drawing.Size(100, 19);
			this.checkEditPresentDataAsVolume.TabIndex = 9;
			this.checkEditPresentDataAsVolume.TabStop = false;
			this.checkEditPresentDataAsVolume.Visible = false;
			this.labelControlPresentVolumeAs.Location = new System.Drawing.Point(8, 59);
			this.labelControlPresentVolumeAs.Name = "labelControlPresentVolumeAs";
			this.labelControlPresentVolumeAs.Size = new System.Drawing.Size(80, 13);
			this.labelControlPresentVolumeAs.TabIndex = 10;
			this.labelControlPresentVolumeAs.Text = "Present as:";
			this.labelControlPresentVolumeAs.Visible = false;
			this.valueOrReestrPopupContainerForGridVoRPTankVolume.Location = new System.Drawing.Point(90, 57);
			this.valueOrReestrPopupContainerForGridVoRPTankVolume.Name = "valueOrReestrPopupContainerForGridVoRPTankVolume";
			this.valueOrReestrPopupContainerForGridVoRPTankVolume.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.valueOrReestrPopupContainerForGridVoRPTankVolume.Properties.IsFloat = false;
			this.valueOrReestrPopupContainerForGridVoRPTankVolume.Properties.MaxValue = 9999999d;
			this.valueOrReestrPopupContainerForGridVoRPTankVolume.Properties.MinValue = 1d;
			this.valueOrReestrPopupContainerForGridVoRPTankVolume.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
			this.valueOrReestrPopupContainerForGridVoRPTankVolume.Properties.ShowPopupCloseButton = false;
			this.valueOrReestrPopupContainerForGridVoRPTankVolume.Size = new System.Drawing.Size(100, 20);
			this.valueOrReestrPopupContainerForGridVoRPTankVolume.TabIndex = 13;
			this.valueOrReestrPopupContainerForGridVoRPTankVolume.Visible = false;
			this.groupControlLowering.AutoSize = true;
			this.groupControlLowering.Controls.Add(this.panelControl10);
			this.groupControlLowering.Controls.Add(this.panelControl9);
			this.groupControlLowering.Controls.Add(this.panelControl12);
			this.groupControlLowering.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupControlLowering.Location = new System.Drawing.Point(0, 234);
			this.groupControlLowering.Name = "groupControlLowering";
			this.groupControlLowering.Size = new System.Drawing.Size(638, 233);
			this.groupControlLowering.TabIndex = 13;
			this.groupControlLowering.Text = "Lowering";
			this.groupControlRaising.AutoSize = true;
			this.groupControlRaising.Controls.Add(this.panelControl6);
			this.groupControlRaising.Controls.Add(this.panelControl8);
			this.groupControlRaising.Controls.Add(this.panelControl5);
			this.groupControlRaising.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupControlRaising.Location = new System.Drawing.Point(0, 0);
			this.groupControlRaising.Name = "groupControlRaising";
			this.groupControlRaising.Size = new System.Drawing.Size(638, 234);
			this.groupControlRaising.TabIndex = 12;
			this.groupControlRaising.Text = "Raising";
			this.xtraScrollableControlTankParams.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.xtraScrollableControlTankParams.Controls.Add(this.groupControlLowering);
			this.xtraScrollableControlTankParams.Controls.Add(this.groupControlRaising);
			this.xtraScrollableControlTankParams.Location = new System.Drawing.Point(3, 87);
			this.xtraScrollableControlTankParams.Name = "xtraScrollableControlTankParams";
			this.xtraScrollableControlTankParams.Size = new System.Drawing.Size(638, 494);
			this.xtraScrollableControlTankParams.TabIndex = 14;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "TankUC";
			this.Size = new System.Drawing.Size(790, 602);
			this.Load += new EventHandler(this.SetDefaultDetectionTypes);
			((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
			this.panelBaseParam.ResumeLayout(false);
			this.panelBaseParam.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
			this.panelControl6.ResumeLayout(false);
			this.panelControl6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditDetectCriterionRaising.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditRaisingLimitDO.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditOnLimitOnParkRaising.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditOnLimitInMovingRaising.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditOffLimitOnParkRaising.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditOffLimitInMovingRaising.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAdditionalLimitRaisingRelTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAdditionalLimitRaisingOnPark.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
			this.panelControl8.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spinEditBackChangeTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditDefaultTolerantBackChangeSignForRaising.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditHasToleranceBackChange.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditToleranceValueIfAbove.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
			this.panelControl5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditTypeRaising.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditRaisingLimitDO.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl10)).EndInit();
			this.panelControl10.ResumeLayout(false);
			this.panelControl10.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditDetectCriterionLowering.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditLoweringLimitDO.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditOnLimitOnParkLowering.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditOnLimitInMovingLowering.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditOffLimitOnParkLowering.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditOffLimitInMovingLowering.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAdditionalLimitLoweringRelTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAdditionalLimitLoweringOnPark.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl9)).EndInit();
			this.panelControl9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spinEditBackChangeTimeLowering.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditDefaultTolerantBackChangeSignForLowering.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditHasToleranceBackChangeLowering.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditToleranceValueIfAbove2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl12)).EndInit();
			this.panelControl12.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditTypelowering.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditDownLimitDO.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPresentDataAsFuelUp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPresentDataAsVolume.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueOrReestrPopupContainerForGridVoRPTankVolume.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlLowering)).EndInit();
			this.groupControlLowering.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControlRaising)).EndInit();
			this.groupControlRaising.ResumeLayout(false);
			this.xtraScrollableControlTankParams.ResumeLayout(false);
			this.xtraScrollableControlTankParams.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Read only by Dispose, after a null check.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private DevExpress.XtraEditors.PanelControl panelControl8;

		/// <summary>
		/// Raising contrast value; its lowering twin is spinEditToleranceValueIfAbove2.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit spinEditToleranceValueIfAbove;

		private DevExpress.XtraEditors.LabelControl labelControl16;

		private DevExpress.XtraEditors.LabelControl labelControl1;

		private DevExpress.XtraEditors.LookUpEdit lookUpEditTypeRaising;

		private DevExpress.XtraEditors.PanelControl panelControl6;

		private DevExpress.XtraEditors.PanelControl panelControl5;

		private DevExpress.XtraEditors.LabelControl labelControl13;

		private DevExpress.XtraEditors.LabelControl labelControl5;

		private DevExpress.XtraEditors.LabelControl labelControl4;

		private DevExpress.XtraEditors.LabelControl labelControl3;

		private DevExpress.XtraEditors.LabelControl labelControl6;

		private DevExpress.XtraEditors.SpinEdit spinEditOnLimitOnParkRaising;

		private DevExpress.XtraEditors.SpinEdit spinEditOnLimitInMovingRaising;

		private DevExpress.XtraEditors.SpinEdit spinEditOffLimitOnParkRaising;

		private DevExpress.XtraEditors.SpinEdit spinEditOffLimitInMovingRaising;

		private DevExpress.XtraEditors.LookUpEdit lookUpEditDetectCriterionRaising;

		private DevExpress.XtraEditors.CheckEdit checkEditRaisingLimitDO;

		private DevExpress.XtraEditors.PanelControl panelControl10;

		private DevExpress.XtraEditors.LookUpEdit lookUpEditDetectCriterionLowering;

		private DevExpress.XtraEditors.CheckEdit checkEditLoweringLimitDO;

		private DevExpress.XtraEditors.SpinEdit spinEditOnLimitOnParkLowering;

		private DevExpress.XtraEditors.SpinEdit spinEditOnLimitInMovingLowering;

		private DevExpress.XtraEditors.SpinEdit spinEditOffLimitOnParkLowering;

		private DevExpress.XtraEditors.SpinEdit spinEditOffLimitInMovingLowering;

		/// <summary>
		/// labelControl9 and labelControl8 are the On and From captions that
		/// checkEditLoweringLimitDO_CheckedChanged shows or hides.
		/// </summary>
		private DevExpress.XtraEditors.LabelControl labelControl9;

		private DevExpress.XtraEditors.LabelControl labelControl8;

		private DevExpress.XtraEditors.LabelControl labelControl10;

		private DevExpress.XtraEditors.LabelControl labelControl7;

		private DevExpress.XtraEditors.LabelControl labelControl18;

		private DevExpress.XtraEditors.PanelControl panelControl9;

		private DevExpress.XtraEditors.SpinEdit spinEditToleranceValueIfAbove2;

		private DevExpress.XtraEditors.LabelControl labelControl17;

		private DevExpress.XtraEditors.PanelControl panelControl12;

		private DevExpress.XtraEditors.LookUpEdit lookUpEditTypelowering;

		private DevExpress.XtraEditors.LabelControl labelControl29;

		/// <summary>
		/// Limit-row combos. The RelTo pair holds the in-motion rows and the OnPark pair holds the
		/// parking rows, and the selected indexes are stored in TankSettings.
		/// </summary>
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAdditionalLimitRaisingRelTo;

		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAdditionalLimitRaisingOnPark;

		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAdditionalLimitLoweringRelTo;

		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAdditionalLimitLoweringOnPark;

		/// <summary>
		/// Minimal raising and lowering values, read as doubles in GetSettings.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit spinEditRaisingLimitDO;

		private DevExpress.XtraEditors.SpinEdit spinEditDownLimitDO;

		private DevExpress.XtraEditors.LabelControl labelControlParam;

		private DevExpress.XtraEditors.LabelControl labelControlTankVolume;

		private DevExpress.XtraEditors.CheckEdit checkEditPresentDataAsVolume;

		private DevExpress.XtraEditors.CheckEdit checkEditPresentDataAsFuelUp;

		private DevExpress.XtraEditors.LabelControl labelControlPresentVolumeAs;

		/// <summary>
		/// Tank-volume editor; its EditValue is stored as TankVolumeVoRP.
		/// </summary>
		private ValueOrReestrPopupContainer valueOrReestrPopupContainerForGridVoRPTankVolume;

		private DevExpress.XtraEditors.CheckEdit checkEditHasToleranceBackChange;

		private DevExpress.XtraEditors.CheckEdit checkEditHasToleranceBackChangeLowering;

		private DevExpress.XtraEditors.GroupControl groupControlLowering;

		private DevExpress.XtraEditors.GroupControl groupControlRaising;

		private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControlTankParams;

		/// <summary>
		/// Back-change sign lookup for raising, read by a direct enum cast in GetSettings.
		/// </summary>
		private DevExpress.XtraEditors.LookUpEdit lookUpEditDefaultTolerantBackChangeSignForRaising;

		private DevExpress.XtraEditors.LabelControl labelControl14;

		private DevExpress.XtraEditors.LabelControl labelControl23;

		/// <summary>
		/// Back-change sign lookup for lowering, read the same way as the raising one.
		/// </summary>
		private DevExpress.XtraEditors.LookUpEdit lookUpEditDefaultTolerantBackChangeSignForLowering;

		private DevExpress.XtraEditors.LabelControl labelControl28;

		private DevExpress.XtraEditors.LabelControl labelControl2;

		/// <summary>
		/// Back-change time in seconds for raising.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit spinEditBackChangeTime;

		private DevExpress.XtraEditors.LabelControl labelControl24;

		/// <summary>
		/// Back-change time in seconds for lowering.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit spinEditBackChangeTimeLowering;

		private DevExpress.XtraEditors.LabelControl labelControl22;
	}
}
