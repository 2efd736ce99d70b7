/*
 * Prepares the editors of the parameter property sheet and handles saving its state.
 * InitializeEditors takes colours from the current skin for the script editor and its highlight
 * styles, binds each lookup and image combo to its item array, sets the Trip and Final flags of
 * the totals grid from bit masks, and ends by calling SelectFirstMatch, which the refresh handler
 * also calls. When settings are being collected, the tree is first rebuilt into groups and merged,
 * and then the selection, tab and tree height are written into a CalcPrmsSettings object.
 * RebuildParameterTree repopulates the tree with its focus handler detached.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using FastColoredTextBoxNS;
using DevExpress.Skins;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
	{
		void InitializeEditors(object sender, EventArgs e)
		{
			BitItemFactory bitItemFactory = new BitItemFactory();
			this.ParameterNameComboBox.Properties.Buttons[1].ToolTip = StrGroupEditingToolTip;
			// This is the inverse of the height saved in FillCalcSettings: with a 500-pixel group
			// and a TreeHeight of 300, this item gets 200, and saving gives back 500 - 200 = 300.
			this.cancelLayoutItem.Height = this.bottomRootGroup.Height - this.TreeHeight;
			// Colours come from the skin of the tree's look and feel, so the script editor matches
			// the active theme and does not use fixed colours.
			Skin skin = CommonSkins.GetSkin(this.ParamTree.LookAndFeel);
			Color textColor = skin.Colors[CommonColors.WindowText];
			this.scriptEditor.CaretColor = textColor;
			this.scriptEditor.ForeColor = textColor;
			this.scriptEditor.BackColor = skin.Colors[CommonColors.Window];
			this.scriptEditor.SelectionColor = skin.Colors[CommonColors.Highlight].normalizedColor();
			// Each highlight style mixes the window text colour with a hue at weight 20, so
			// keywords stay readable on both light and dark skins.
			this.keywordStyle = new TextStyle(new SolidBrush(textColor.mixedColor(Color.Orange, 20)), null, FontStyle.Regular);
			this.greenStyle = new TextStyle(new SolidBrush(textColor.mixedColor(Color.Green, 20)), null, FontStyle.Regular);
			this.aquaStyle = new TextStyle(new SolidBrush(textColor.mixedColor(Color.Aqua, 20)), null, FontStyle.Regular);
			ImageComboBoxItemCollection imageItems = this.ImagePreviewComboBox.Properties.Items;
			// BeginUpdate and EndUpdate bracket the Clear and the Adds so the combo refreshes
			// once, not once per item.
			imageItems.BeginUpdate();
			imageItems.Clear();
			foreach (LookUpEditItem item in kindLookUpEditItems)
			{
				// The item's value, cast to int, is also used as the image index, so each kind
				// value must match an image position in PrimaryImages.
				imageItems.Add(new ImageComboBoxItem(item.Display, item.Value, (int)item.Value));
			}
			imageItems.EndUpdate();
			this.proportionLookUp.Properties.DataSource = proportionLookUpEditItems;
			// Setting DropDownRows to the item count lets the whole list show without scrolling,
			// and the same is done for every lookup below.
			this.proportionLookUp.Properties.DropDownRows = ((LookUpEditItem[])this.proportionLookUp.Properties.DataSource).Length;
			this.scriptLookUpRepository.DataSource = typeLookUpEditItems;
			this.scriptLookUpRepository.DropDownRows = typeLookUpEditItems.Length;
			this.listLookupEditor.DataSource = listLookUpEditItems;
			this.listLookupEditor.DropDownRows = listLookUpEditItems.Length;
			this.RowEdit.Properties.DataSource = rowLookUpEditItems;
			this.RowEdit.Properties.DropDownRows = rowLookUpEditItems.Length;
			this.rowRepository.DataSource = rowLookUpEditItems;
			this.rowRepository.DropDownRows = rowLookUpEditItems.Length;
			this.TotalValueTypeEdit.Properties.DataSource = totalLookUpEditItems;
			this.TotalValueTypeEdit.Properties.DropDownRows = totalLookUpEditItems.Length;
			// Enum.GetValues returns the values sorted by their underlying number. The "F" format
			// writes flag combinations as names, and the fixed culture keeps the display text the
			// same on every machine.
			var returnTypes = ((ReturnType[])Enum.GetValues(typeof(ReturnType))).Select((ReturnType value) => new LookUpEditItem(value, value.ToString("F", CultureInfo.GetCultureInfo("cs-CZ")))).ToArray();
			this.ReturnTypeEdit.Properties.DataSource = returnTypes;
			this.ReturnTypeEdit.Properties.DropDownRows = returnTypes.Length;
			this.FormatEdit.Properties.Items.AddRange(formats);
			this.PackageUpdateEdit.Properties.DataSource = updateLookUpEditItems;
			this.PackageUpdateEdit.Properties.DropDownRows = updateLookUpEditItems.Length;
			this.HAlignmentEdit.Properties.DataSource = alignmentLookUpEditItems;
			this.HAlignmentEdit.Properties.DropDownRows = alignmentLookUpEditItems.Length;
			this.fourthLookUpEdit.Properties.DataSource = statusDefinedLookUpEditItems;
			this.fourthLookUpEdit.Properties.DropDownRows = statusDefinedLookUpEditItems.Length;
			this.ImagePreviewComboBox.Properties.SmallImages = PrimaryImages.ToDEImageCollection();
			this.ImagePreviewComboBox.Properties.NullText = str_InvalidValue;
			this.proportionLookUp.Properties.NullValuePrompt = str_InvalidValue;
			this.alignmentImageCombo.Properties.SmallImages = SecondaryImages.ToDEImageCollection();
			this.alignmentImageCombo.Properties.DropDownRows = imageAlignmentLookUpEditItems.Length;
			this.iconImageComboEdit.SmallImages = SecondaryImages.ToDEImageCollection();
			this.iconImageComboEdit.DropDownRows = imageAlignmentLookUpEditItems.Length;
			this.alignmentImageRepository.SmallImages = SecondaryImages.ToDEImageCollection();
			this.alignmentImageRepository.DropDownRows = imageAlignmentLookUpEditItems.Length;
			ImageComboBoxItemCollection alignmentItems = this.alignmentImageCombo.Properties.Items;
			ImageComboBoxItemCollection iconItems = this.iconImageComboEdit.Items;
			ImageComboBoxItemCollection repositoryItems = this.alignmentImageRepository.Items;
			alignmentItems.BeginUpdate();
			iconItems.BeginUpdate();
			repositoryItems.BeginUpdate();
			foreach (LookUpEditItem item in imageAlignmentLookUpEditItems)
			{
				// A single ImageComboBoxItem instance goes into all three collections, so the
				// alignment combo, the icon editor and the repository share the same entries.
				ImageComboBoxItem imageItem = new ImageComboBoxItem(item.Display, item.Value, (int)item.Value);
				alignmentItems.Add(imageItem);
				iconItems.Add(imageItem);
				repositoryItems.Add(imageItem);
			}
			alignmentItems.EndUpdate();
			iconItems.EndUpdate();
			repositoryItems.EndUpdate();
			// The bit moves left once per grid row, so row n is tested against bit 2^n. With
			// primaryTotal equal to 5, rows 0 and 2 get Trip true and row 1 gets false.
			int bit = 1;
			foreach (PrmTotalAddInfo item in addGridControlArray)
			{
				// Only rows whose Trip or Final already holds a value are overwritten, and rows
				// with null stay null.
				if (item.Trip.HasValue) item.Trip = (((int)this.primaryTotal & bit) != 0);
				if (item.Final.HasValue) item.Final = (((int)this.finalFlags & bit) != 0);
				bit <<= 1;
			}
			this.addGridControl.DataSource = addGridControlArray;
			this.dataGrid.DataSource = this.dataBindingSource;
			var smallImages = ((DevExpress.Utils.ImageCollection)this.PrimaryImageRepository.SmallImages).ToAGImageCollection();
			// The image key list comes from the repository's own small images, so these items
			// always match the images it already holds.
			ImageComboBoxItem[] imageComboBoxItemArray = new ImageComboBoxItem[smallImages.Images.Count];
			for (int i = 0; i < smallImages.Images.Count; i++)
			{
				// The display text is the image key without its extension, and the value is the
				// full key. A key "arrow.png" at index 3 gives the text "arrow", the value
				// "arrow.png" and image 3.
				imageComboBoxItemArray[i] = new ImageComboBoxItem(Path.ChangeExtension(smallImages.Images.KeyOf(i), null),
					smallImages.Images.KeyOf(i), i);
			}
			// The same item array is added to three editors, so their image lists stay in step.
			this.PrimaryImageRepository.Items.AddRange(imageComboBoxItemArray);
			this.SecondaryImageRepository.Items.AddRange(imageComboBoxItemArray);
			this.ImageComboBox.Properties.Items.AddRange(imageComboBoxItemArray);
			this.stickingAfterSwitchLookUp.Properties.DataSource = stickingAfterSwitchSignLookUpEditItems;
			this.stickingAfterSwitchLookUp.Properties.DropDownRows = stickingAfterSwitchSignLookUpEditItems.Length;
			this.stickingLookUp.Properties.DataSource = stickingAfterSwitchSignLookUpEditItems;
			this.stickingLookUp.Properties.DropDownRows = stickingAfterSwitchSignLookUpEditItems.Length;
			this.detectionTypeLookUp.Properties.DataSource = detectionTypeLookUpEditItems;
			this.detectionTypeLookUp.Properties.DropDownRows = detectionTypeLookUpEditItems.Length;
			this.detectionTypeEdit.Properties.DataSource = detectionTypeLookUpEditItems;
			this.detectionTypeEdit.Properties.DropDownRows = detectionTypeLookUpEditItems.Length;
			this.tolerantRaisingLookUp.Properties.DataSource = tolerantBackChangeSignForRaisingLookUpEditItems;
			this.tolerantRaisingLookUp.Properties.DropDownRows = tolerantBackChangeSignForRaisingLookUpEditItems.Length;
			this.tolerantLoweringLookUp.Properties.DataSource = tolerantBackChangeSignForLoweringLookUpEditItems;
			this.tolerantLoweringLookUp.Properties.DropDownRows = tolerantBackChangeSignForLoweringLookUpEditItems.Length;
			this.fifthLookUp.Properties.DataSource = imagePositionLookUpEditItems;
			this.fifthLookUp.Properties.DropDownRows = imagePositionLookUpEditItems.Length;
			this.groupLookUpEdit.DataSource = imagePositionLookUpEditItems;
			this.groupLookUpEdit.DropDownRows = imagePositionLookUpEditItems.Length;
			this.positionRepository.DataSource = imagePositionLookUpEditItems;
			this.positionRepository.DropDownRows = imagePositionLookUpEditItems.Length;
			this.operatorRepository.DataSource = operatorLookUpEditItems;
			this.operatorRepository.DropDownRows = operatorLookUpEditItems.Length;
			this.operatorRepositoryB.DataSource = operatorLookUpEditItems;
			this.operatorRepositoryB.DropDownRows = operatorLookUpEditItems.Length;
			// The template is assigned before the Select below calls ToBitItem on the factory.
			bitItemFactory.FormatTemplate = RegionLocalization.GetFromLocal("uc.Devices.DeviceCustomization.PassportDetails.Group.TNBtnGroupProps.EditingToolTip") + str_bit + RegionLocalization.GetFromLocal("uc.Devices.DeviceCustomization.PassportDetails.Group.TNBtnGroupProps.EditingToolTip");
			// This gives one lookup item for each index from 0 through 63.
			LookUpEditItem[] rowItemArray = Enumerable.Range(0, 64).Select(bitItemFactory.ToBitItem).ToArray();
			this.valueRepository.DataSource = rowItemArray;
			this.SelectFirstMatch();
		}

		void HandleRefreshClick(object sender, EventArgs e)
		{
			this.SelectFirstMatch();
		}

		void HandleSynchronizeClick(object sender, EventArgs e)
		{
			// The groups are rebuilt from the current tree before mergeLists runs, so the merge
			// uses the tree as it is on screen.
			this.Synchronizer.RebuildParameterGroups(this.ParamTree);
			AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(this.Synchronizer.designerParamsList, this.Synchronizer.grpsAndPrms, this.Shell);
		}

		private void HandleControlSettingsChanged(object sender, ControlSettingsEventArgs e)
		{
			CalcPrmsSettings settingsObj;
			settingsObj = e.SettingsObject as CalcPrmsSettings;
			// Events whose settings object is not a CalcPrmsSettings are ignored.
			if (settingsObj == null) return;
			// This takes the first CorrByPrmsSettings from the display settings inherited from all
			// parents. It is null when none exists and is passed on as is.
			CorrByPrmsSettings treeListSettingsPrmProps = this.Shell.GetMySettings(SettingsType.Display, ElementType.GroupPrmT, e.Guid, InheritType.FromAllParents).OfType<CorrByPrmsSettings>().FirstOrDefault();
			FillCalcSettings(settingsObj, treeListSettingsPrmProps);
		}

		private void FillCalcSettings(CalcPrmsSettings settingsObj, CorrByPrmsSettings treeListSettingsPrmProps)
		{
			// Rebuild and merge run before setSettings, so the stored settings reflect the tree as
			// it is now.
			this.Synchronizer.RebuildParameterGroups(this.ParamTree);
			AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(this.Synchronizer.designerParamsList, this.Synchronizer.grpsAndPrms, this.Shell);
			this.Synchronizer.setSettings(settingsObj, treeListSettingsPrmProps);
			// The tab is saved by its Tag text, and null means no tab is selected.
			settingsObj.settingsTabPage = this.SelectedTabPage != null ? this.SelectedTabPage.Tag.ToString() : null;
			settingsObj.prmsTreeHeight = this.bottomRootGroup.Height - this.cancelLayoutItem.Height;
			// With nothing focused, the name and list are cleared. The synchronizer settings and
			// tree height above are already stored.
			if (this.ParamTree.FocusedNode == null)
			{
				settingsObj.selParameterName = null;
				settingsObj.selParameterList = null;
				return;
			}
			// The focused node's Tag must be a DeviceParametersGroup, or the cast throws.
			DeviceParametersGroup prmObj = (DeviceParametersGroup)this.ParamTree.FocusedNode.Tag;
			settingsObj.selParameterName = prmObj.name;
			settingsObj.selParameterList = null;
			DeviceParameter parameter = prmObj as DeviceParameter;
			// A plain group keeps selParameterList null, and only a DeviceParameter can set it.
			if (parameter == null) return;
			DevPrmsType list = parameter.list;
			// Only the detail, diagram and consumptions kinds get a localized label, and any other
			// kind leaves the list null.
			if (list == DevPrmsType.detail)
			{
				settingsObj.selParameterList = RegionLocalization.GetFromLocal("uc.Devices.DeviceCustomization.PassportDetails.Group.CcmTreeListPrm.ParameterType.Detail");
			}
			else if (list == DevPrmsType.diagram)
			{
				settingsObj.selParameterList = RegionLocalization.GetFromLocal("uc.Devices.DeviceCustomization.PassportDetails.Group.CcmTreeListPrm.ParameterType.Diagram");
			}
			else if (list == DevPrmsType.consumptions)
			{
				settingsObj.selParameterList = RegionLocalization.GetFromLocal("uc.Devices.DeviceCustomization.PassportDetails.Group.CcmTreeListPrm.ParameterType.Consumptions");
			}
		}

		private void RebuildParameterTree()
		{
			// The handler is detached while the tree is repopulated, filtered and expanded, so
			// those changes do not raise focus changes. It is attached again after EndUpdate.
			this.ParamTree.FocusedNodeChanged -= this.OnFocusedNodeChanged;
			this.ParamTree.BeginUpdate();
			this.PopulateParameterTree();
			this.ApplyTreeFilter(false);
			this.ParamTree.ExpandAll();
			this.ParamTree.EndUpdate();
			this.ParamTree.FocusedNodeChanged += this.OnFocusedNodeChanged;
		}
	}
}
