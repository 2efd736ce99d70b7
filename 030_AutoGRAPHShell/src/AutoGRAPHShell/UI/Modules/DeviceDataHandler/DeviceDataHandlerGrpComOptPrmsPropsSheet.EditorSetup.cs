/*
 * Connects the group and parameter property sheet's editors to its settings.
 * OnControlSettingsChanged reads a CalcPrmsSettings object: it fills the shared Synchronizer once,
 * points the popups at the element, fills the row-type list from the properties registry and
 * stores the tree height and the selected parameter name and list. PopulateLookUpEditors applies
 * skin colours, binds every lookup and image-combo editor to its item array, sets the per-row
 * total flags and then calls updateSettings. It reads prmsTreeHeight, so it uses whatever height
 * the settings handler last stored. Layout refreshes only rerun updateSettings, and committing
 * settings rebuilds and merges the synchronizer's lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.Extenders;
using AGInterfaces.UI.Extenders;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraTab;
using DevExpress.Skins;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;

using AutoGRAPHShell.Modules.DeviceDataHandler;
using FastColoredTextBoxNS;
using WeakEvents;
using DevExpress.Data;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	/// <summary>
	/// 
	/// Widok właściwości grupy lub parametru
	/// 
	/// </summary>
	public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
	{
		[Translatable] public string str_InvalidGroupNameError;
		[Translatable] public string str_SameGroupNameError;

		[Translatable] public string str_RenameParameterInfo;

		[Translatable] public string str_CantPaste;
		/// <summary>
		/// str_bit is placed between spaces in each bit-number caption, and StrGroupEditingToolTip
		/// goes on the second button of the row-type editor.
		/// </summary>
		[Translatable] public string str_bit;

		[Translatable] public string StrGroupEditingToolTip;

		/// <summary>
		/// Each of these arrays is bound as an editor DataSource with DropDownRows set to its
		/// length, so the dropdown opens tall enough to show every item without scrolling.
		/// </summary>
		[Translatable] public LookUpEditItem[] typeLookUpEditItems;
		[Translatable] public LookUpEditItem[] listLookUpEditItems;
		[Translatable] public LookUpEditItem[] rowLookUpEditItems;
		[Translatable] public LookUpEditItem[] totalLookUpEditItems;
		[Translatable] public LookUpEditItem[] updateLookUpEditItems;
		[Translatable] public LookUpEditItem[] alignmentLookUpEditItems;
		/// <summary>
		/// str_InvalidValue is shown as the kind editor's NullText and the result editor's
		/// NullValuePrompt.
		/// </summary>
		[Translatable] public string str_InvalidValue;
		/// <summary>
		/// Each item's Value is cast to int and also used as its image index, so Values must unbox
		/// to int and line up with positions in primaryImages.
		/// </summary>
		[Translatable] public LookUpEditItem[] kindLookUpEditItems;
		[Translatable] public LookUpEditItem[] proportionLookUpEditItems;

		[Translatable] public LookUpEditItem[] statusDefinedLookUpEditItems;

		[Translatable] public string str_ChangeTypeQuestion;

		readonly Dictionary<ReturnType, string[]> returnTypeParamNames;

		readonly ImageCollection primaryImages, alignmentImages, spareImages;

		[Translatable] public string[] arr_ParametersHeaders;
		/// <summary>
		/// For each entry whose Trip or Final is non-null, PopulateLookUpEditors overwrites it from
		/// the bit of tripFlags or totalFlags at that entry's index; null flags stay null.
		/// </summary>
		[Translatable] public PrmTotalAddInfo[] addGridControlArray;
		[Translatable] public LookUpEditItem[] stickingAfterSwitchSignLookUpEditItems;
		[Translatable] public LookUpEditItem[] detectionTypeLookUpEditItems;
		[Translatable] public LookUpEditItem[] tolerantBackChangeSignForRaisingLookUpEditItems;
		[Translatable] public LookUpEditItem[] tolerantBackChangeSignForLoweringLookUpEditItems;
		[Translatable] public LookUpEditItem[] imagePositionLookUpEditItems;
		/// <summary>
		/// Items built from this array are shared by three alignment editors whose icons come from
		/// alignmentImages.
		/// </summary>
		[Translatable] public LookUpEditItem[] imageAlignmentLookUpEditItems;

		readonly RepositoryItem defaultRepositoryItem;
		/// <summary>
		/// Bound to both operatorRepoItem and optStickingAfterSwitchRepoItem.
		/// </summary>
		public LookUpEditItem[] operatorLookUpEditItems;

		void OnControlSettingsChanged(object sender, ControlSettingsEventArgs e)
		{
			// Settings of any other type are ignored and leave all state unchanged.
			CalcPrmsSettings cps = e.SettingsObject as CalcPrmsSettings;
			if (cps == null) return;

			// The flag limits this copy to the first settings object seen; later objects do not
			// reload the synchronizer while initialized stays true.
			if (!Synchronizer.initialized)
			{
				Synchronizer.fromSettingsObjectToSynchronizer(cps);
				Synchronizer.initialized = true;
			}

			// ElementId must be set before the popups receive it.
			ElementId = e.Guid;

			reestrPopup.setAGParams(Shell, ElementId, PropType.PR_GENERAL);
			valuePopup.setAGParams(Shell, ElementId, PropType.PR_GENERAL);

			// Yields prmsTab if it is among the card's pages, otherwise null.
			settingsTabPage = gcCard.TabPages.FirstOrDefault(t => t == prmsTab);
			prmsTreeHeight = cps.prmsTreeHeight;

			// The hard cast throws InvalidCastException if the provider is not an IAutoGRAPHShell;
			// a null result leaves the existing row-type items in place.
			var prmIDsDictionary = ((IAutoGRAPHShell)e.ShellProvider).PropertiesRegistry.GetPropTypes(ElementType.PrmCmp, e.Guid, true);

			if (prmIDsDictionary != null)
			{
				editGCRowType.Properties.Items.Clear();
				// The old items are replaced by the applicable entries, converted to strings and
				// sorted with the default string comparer.
				editGCRowType.Properties.Items.AddRange(prmIDsDictionary.Where(prmIDsOfApplicablePrmsList).Select(prmIDsDictionaryKeyValuePairToPrmIDString).OrderBy(x => x).ToArray());
			}

			// Defaults come from the new settings and may be replaced below by the previous
			// object's values.
			savedTabName = cps.selParameterName;
			hintText = cps.selParameterList;

			var prevCps = e.PrevEditedSettingsObject as CalcPrmsSettings;

			// With a previous object, the tree height always carries over. The selected name and
			// list carry over only if the new settings hold at least one Parameter-kind entry, so
			// a groups-only object keeps its own selection.
			if (prevCps != null)
			{
				settingsTabPage = gcCard.TabPages.FirstOrDefault(t => t == prmsTab);
				prmsTreeHeight = prevCps.prmsTreeHeight;

				if(cps.parameters.Any(param => param.kind == DeviceParametersGroup.Kind.Parameter))
				{
					savedTabName = prevCps.selParameterName;
					hintText = prevCps.selParameterList;
				}
			}

			Extenders.addImages(prmKindRepoItem.LookAndFeel, primaryImages, alignmentImages);
		}

		void PopulateLookUpEditors(object sender, EventArgs e)
		{
			// The skin comes from ParamTree's LookAndFeel, so the expression box matches the
			// tree's theme.
			var skin = CommonSkins.GetSkin(ParamTree.LookAndFeel);

			ExpressionBox.SelectionColor = skin.Colors[CommonColors.Highlight].normalizedColor();

			((RepositoryItemButtonEdit)editGCRowType.Properties).Buttons[1].ToolTip = StrGroupEditingToolTip;

			ExpressionBox.CaretColor = ExpressionBox.ForeColor = skin.Colors[CommonColors.WindowText];
			ExpressionBox.BackColor = skin.Colors[CommonColors.Window];

			// The formula highlight colours are derived from the skin's text colour, so the
			// highlighting follows the active skin.
			prmFormulaStyle1 = new TextStyle(new SolidBrush(skin.Colors[CommonColors.WindowText].mixedColor(Color.Orange, 20)), null, FontStyle.Regular);
			prmFormulaStyle2 = new TextStyle(new SolidBrush(skin.Colors[CommonColors.WindowText].mixedColor(Color.Green, 20)), null, FontStyle.Regular);
			prmFormulaStyle3 = new TextStyle(new SolidBrush(skin.Colors[CommonColors.WindowText].mixedColor(Color.Aqua, 20)), null, FontStyle.Regular);

			// The tree gets whatever height the stored value leaves; for example, a group of 500
			// and a stored 200 give the tree 300.
			treeLayoutItem.Height = treeLayoutGroup.Height - prmsTreeHeight;

			var uae = prmKindRepoItem.Properties.Items;

			uae.BeginUpdate();
			// Clearing first keeps repeated calls from duplicating the kind items.
			uae.Clear();

			LookUpEditItem[] lookups = kindLookUpEditItems;
			for (int i = 0, l = lookups.Length; i < l; ++i)
			{
				LookUpEditItem l0 = lookups[i];
				uae.Add(new ImageComboBoxItem(l0.Display, l0.Value, (int)l0.Value));
			}

			uae.EndUpdate();

			prmResultRepoItem.Properties.DataSource = proportionLookUpEditItems;
			// The row count is read back from the DataSource just assigned, so it equals
			// proportionLookUpEditItems.Length.
			prmResultRepoItem.Properties.DropDownRows = ((LookUpEditItem[])prmResultRepoItem.Properties.DataSource).Length;

			TypeLookUpRepository.DataSource = typeLookUpEditItems;
			TypeLookUpRepository.DropDownRows = typeLookUpEditItems.Length;

			UnitLookUpRepository.DataSource = listLookUpEditItems;
			UnitLookUpRepository.DropDownRows = listLookUpEditItems.Length;

			prmTripAlignRepoItem.Properties.DataSource = rowLookUpEditItems;
			prmTripAlignRepoItem.Properties.DropDownRows = rowLookUpEditItems.Length;

			prmFinalAlignRepoItem.DataSource = rowLookUpEditItems;
			prmFinalAlignRepoItem.DropDownRows = rowLookUpEditItems.Length;

			prmTotalAlignRepoItem.Properties.DataSource = totalLookUpEditItems;
			prmTotalAlignRepoItem.Properties.DropDownRows = totalLookUpEditItems.Length;

			// One item per ReturnType value; Display is the enum name itself, not a translated
			// caption.
			var prmPresentationFormatsByResultType = ((ReturnType[])Enum.GetValues(typeof(ReturnType))).Select(rt => new LookUpEditItem { Value = rt, Display = rt.ToString() }).ToArray();

			prmResultPresentationFormatsRepoItem.Properties.DataSource = prmPresentationFormatsByResultType;
			prmResultPresentationFormatsRepoItem.Properties.DropDownRows = prmPresentationFormatsByResultType.Length;

			// AddRange appends to whatever items the format editor already has.
			prmFormatRepoItem.Properties.Items.AddRange(formats);

			prmGCUpdateRepoItem.Properties.DataSource = updateLookUpEditItems;
			prmGCUpdateRepoItem.Properties.DropDownRows = updateLookUpEditItems.Length;

			prmInfoAlignmentRepoItem.Properties.DataSource = alignmentLookUpEditItems;
			prmInfoAlignmentRepoItem.Properties.DropDownRows = alignmentLookUpEditItems.Length;

			prmStatusDefinedRepoItem.Properties.DataSource = statusDefinedLookUpEditItems;
			prmStatusDefinedRepoItem.Properties.DropDownRows = statusDefinedLookUpEditItems.Length;

			prmKindRepoItem.Properties.SmallImages = primaryImages.ToDEImageCollection();
			prmKindRepoItem.Properties.NullText = str_InvalidValue;
			prmResultRepoItem.Properties.NullValuePrompt = str_InvalidValue;

			imageAlignmentEdit.Properties.SmallImages = alignmentImages.ToDEImageCollection();
			imageAlignmentEdit.Properties.DropDownRows = imageAlignmentLookUpEditItems.Length;

			optAlignmentRepoItem.SmallImages = alignmentImages.ToDEImageCollection();
			optAlignmentRepoItem.DropDownRows = imageAlignmentLookUpEditItems.Length;

			createOptRowByOptAlignmentTypeRepoItem.SmallImages = alignmentImages.ToDEImageCollection();
			createOptRowByOptAlignmentTypeRepoItem.DropDownRows = imageAlignmentLookUpEditItems.Length;

			var imageAlignmentItems = imageAlignmentEdit.Properties.Items;
			var optAlignmentItems = optAlignmentRepoItem.Items;
			var createOptRowItems = createOptRowByOptAlignmentTypeRepoItem.Items;

			imageAlignmentItems.BeginUpdate();
			optAlignmentItems.BeginUpdate();
			createOptRowItems.BeginUpdate();

			// The same ImageComboBoxItem instance goes into all three collections inside one
			// BeginUpdate and EndUpdate batch.
			lookups = imageAlignmentLookUpEditItems;

			for (int i = 0, l = lookups.Length; i < l; ++i)
			{
				LookUpEditItem l0 = lookups[i];
				var item = new ImageComboBoxItem(l0.Display, l0.Value, (int)l0.Value);
				imageAlignmentItems.Add(item);
				optAlignmentItems.Add(item);
				createOptRowItems.Add(item);
			}

			imageAlignmentItems.EndUpdate();
			optAlignmentItems.EndUpdate();
			createOptRowItems.EndUpdate();

			// Entry i tests bit i. For example, tripFlags 5 (binary 101) sets Trip true for
			// entries 0 and 2 and false for entry 1, provided each already has a value.
			int mask = 1;
			PrmTotalAddInfo[] totals = addGridControlArray;
			for (int i = 0; i < totals.Length; ++i)
			{
				PrmTotalAddInfo info = totals[i];

				if (info.Trip.HasValue)
					info.Trip = ((int)tripFlags & mask) != 0;

				if (info.Final.HasValue)
					info.Final = ((int)totalFlags & mask) != 0;

				mask <<= 1;
			}

			// The grid is bound only after the flags are written, so it shows the updated values.
			dataGrid.DataSource = addGridControlArray;
			aggFilePrmResultRepoItem.DataSource = aggFilePrmResultItems;

			// Each item shows the image key without its extension, keeps the full key as its value
			// and uses its position as the image index; for example, "arrow.png" displays as
			// "arrow".
			var prmImages = ((DevExpress.Utils.ImageCollection)prmImageRepoItem.SmallImages).ToAGImageCollection();
			var lookUpEditItems = new ImageComboBoxItem[prmImages.Images.Count];

			for (int i = 0; i < prmImages.Images.Count; ++i)
				lookUpEditItems[i] = new ImageComboBoxItem(Path.ChangeExtension(prmImages.Images.KeyOf(i), null), prmImages.Images.KeyOf(i), i);

			// The same item array is appended to three editors.
			prmImageRepoItem.Items.AddRange(lookUpEditItems);
			rightBitDestinationRepoItem.Items.AddRange(lookUpEditItems);
			optSwitchToRepoItem.Properties.Items.AddRange(lookUpEditItems);

			optSwitchSignRepoItem.Properties.DataSource = stickingAfterSwitchSignLookUpEditItems;
			optSwitchSignRepoItem.Properties.DropDownRows = stickingAfterSwitchSignLookUpEditItems.Length;

			stickingAfterSwitchSignRepoItem.Properties.DataSource = stickingAfterSwitchSignLookUpEditItems;
			stickingAfterSwitchSignRepoItem.Properties.DropDownRows = stickingAfterSwitchSignLookUpEditItems.Length;

			SourceLookUp.Properties.DataSource = detectionTypeLookUpEditItems;
			SourceLookUp.Properties.DropDownRows = detectionTypeLookUpEditItems.Length;

			detectedAtEndForValueRepoItem.Properties.DataSource = detectionTypeLookUpEditItems;
			detectedAtEndForValueRepoItem.Properties.DropDownRows = detectionTypeLookUpEditItems.Length;

			RepositoryItemLookUpEditBase dummy = brakdanegoAfterLoweringTypeRepoItem.Properties;
			dummy.DataSource = tolerantBackChangeSignForRaisingLookUpEditItems;
			dummy.DropDownRows = tolerantBackChangeSignForRaisingLookUpEditItems.Length;

			dummy = brakdanegoAfterRaisingTypeRepoItem.Properties;
			dummy.DataSource = tolerantBackChangeSignForLoweringLookUpEditItems;
			dummy.DropDownRows = tolerantBackChangeSignForLoweringLookUpEditItems.Length;

			optDestinationImagePositionRepoItem.Properties.DataSource = imagePositionLookUpEditItems;
			optDestinationImagePositionRepoItem.Properties.DropDownRows = imagePositionLookUpEditItems.Length;

			optSourceImagePositionRepoItem.DataSource = imagePositionLookUpEditItems;
			optSourceImagePositionRepoItem.DropDownRows = imagePositionLookUpEditItems.Length;

			aggFilePrmImagePositionRepoItem.DataSource = imagePositionLookUpEditItems;
			aggFilePrmImagePositionRepoItem.DropDownRows = imagePositionLookUpEditItems.Length;

			operatorRepoItem.DataSource = operatorLookUpEditItems;
			operatorRepoItem.DropDownRows = operatorLookUpEditItems.Length;

			optStickingAfterSwitchRepoItem.DataSource = operatorLookUpEditItems;
			optStickingAfterSwitchRepoItem.DropDownRows = operatorLookUpEditItems.Length;

			LookUpEditItem[] rightBitvortextLookUpEditItems = null;
			string rightBitCaption;

			{
				rightBitCaption = " " + str_bit + " ";
				// Values run from 0 to 63; for example, 5 displays as "5" followed by a space,
				// str_bit and a space.
				rightBitvortextLookUpEditItems = Enumerable.Range(0, 64).Select((x) => { return new LookUpEditItem { Value = x, Display = x + rightBitCaption }; }).ToArray();

				optRightValueBitDestinationRepoItem.DataSource = rightBitvortextLookUpEditItems;
			}

			// Runs last, after every editor has its items and data sources.
			updateSettings();
		}

		void OnLayoutRefresh(object sender, EventArgs e)
		{
			// Reapplies settings to editors that are already populated, without rebuilding any
			// lookup lists.
			updateSettings();
		}

		void OnSettingsCommitted(object sender, EventArgs e)
		{
			// The rebuild runs before the static mergeLists, so anything it updates from ParamTree
			// is in place when designerParamsList and grpsAndPrms are combined.
			Synchronizer.RebuildGroupList(ParamTree);
			AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, Shell);
		}
	}
}
