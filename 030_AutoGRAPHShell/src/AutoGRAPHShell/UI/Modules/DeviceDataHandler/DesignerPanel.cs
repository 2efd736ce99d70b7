/*
 * Shows designer parameters as a tree and keeps them in step with a shared synchronizer object.
 * When settings arrive, LoadSettingsObject fills the synchronizer once and takes its parameter
 * list. It sets localized captions and moves group entries to their enum positions. It chooses a
 * node to focus and then calls RefreshGlobalParamsList to rebind the tree. SaveSettings and
 * OnFocusedNodeChanged work in the other direction: they capture tree state, apply wizard edits
 * for the focused node, hand the list back to the synchronizer and merge it into its groups and
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.ComponentModel;
using AGInterfaces;
using AGInterfaces.Localization;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	public partial class DesignerPanel : ModuleControl, IWebLookups
	{
		internal AGInterfaces.UI.IAutoGRAPHShell Shell;

		private const string ExpressionKeyName = "DesignerParamExpression";

		[Translatable]
		public string str_FieldIsEmpty = "Выражение не может быть пустым !";

		private List<DesignerParam> designerParams;

		internal DeviceDataHandlerSynchronizer Synchronizer;

		/// <summary>
		/// While this stays true, RefreshGlobalParamsList rebinds the tree but skips restoring
		/// expansion and focus.
		/// </summary>
		private bool isFirstRefresh = true;

		private AdditionalParamList additionalParams;

		public static DevExpress.Utils.ImageCollection SmallImages;

		/// <summary>
		/// Key of the node to focus after the next rebind. It is set from stored settings, from a
		/// matching previous selection, or from user focus changes.
		/// </summary>
		private Guid currentParamGuid;
		private int refreshCounter;
		/// <summary>
		/// Guid of the latest settings event. It is recorded before the type check, so a settings
		/// object of the wrong type still updates it.
		/// </summary>
		private Guid lastEventGuid;

		private System.ComponentModel.IContainer components;
		private LayoutControl layoutControl;
		private PanelControl mainPanel;
		private LayoutControlGroup rootGroup;
		private TreeList paramTree;
		private TreeListColumn expressionColumn;
		private TreeListColumn valueColumn;
		private TreeListColumn typeColumn;
		private TreeListColumn guidColumn;
		private TreeListColumn extraColumn;
		private RepositoryItemButtonEdit buttonEditRepo;
		private XtraScrollableControl scrollArea;
		private LayoutControlItem treeItem;
		private PanelControl toolbarPanel;
		private LayoutControlItem checkedItemLayout;
		private LayoutControlItem thirdItem;
		private SplitterItem splitter;
		private LabelControl descriptionLabel;
		private LabelControl nameLabel;
		private TextEdit nameEdit;
		private PanelControl editPanel;
		private DXValidationProvider validationProvider;
		private ButtonEdit descriptionEdit;
		private RepositoryItemButtonEdit browseRepo;
		private RepositoryItemButtonEdit clearRepo;
		private LabelControl groupLabel;
		private CheckedComboBoxEdit additionalTypesEdit;
		private BarManager barManager;
		private BarDockControl topDock;
		private BarDockControl bottomDock;
		private BarDockControl leftDock;
		private BarDockControl rightDock;
		private BarButtonItem addButton;
		private BarButtonItem removeButton;
		private PopupMenu contextMenu;
		private BarSubItem menuItem;
		private BarButtonItem moveUpItem;
		private BarButtonItem moveDownItem;
		private BarButtonItem copyItem;
		private BarButtonItem pasteItem;
		private DevExpress.Utils.ImageCollection icons;
		private LabelControl valueLabel;
		private SpinEdit thicknessEdit;
		private ButtonEdit expressionEdit;
		private LabelControl unitLabel;
		private LabelControl hintLabel;
		private ButtonEdit formulaEdit;
		private LabelControl colorLabel;
		private ColorEdit colorEdit;
		internal LayoutControlItem colorItem;
		private BarButtonItem deleteButton;

		public DesignerPanel()
		{
			InitializeComponent();
		}

		void LoadSettingsObject(object sender, ControlSettingsEventArgs e)
		{
			lastEventGuid = e.Guid;

			CalcPrmsSettings settings = e.SettingsObject as CalcPrmsSettings;

			if (settings == null) return;

			// The synchronizer is filled from settings only on the first load. Later loads reuse
			// the list it already holds instead of reading the new settings object's list.
			if (Synchronizer.initialized != true)
			{
				Synchronizer.fromSettingsObjectToSynchronizer(settings);
				Synchronizer.initialized = true;
			}

			var c = GlobalSettings.CommonFields;

			additionalParams = new AdditionalParamList(c);

			designerParams = Synchronizer.designerParamsList;

			// Group entries and common-child entries take their display captions from the
			// localized common fields again on every load.
			DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Common).ParamDescription = c.str_Common;

			DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.GeoFences).ParamDescription = c.str_GeoFences;

			DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Sensors).ParamDescription = c.str_Sensors;

			DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.FuelLevels).ParamDescription = c.str_FuelLevels;

			DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Tanks).ParamDescription = c.str_Tanks;

			DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Rotations).ParamDescription = c.str_Rotations;

			DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Consumptions).ParamDescription = c.str_Consumptions;

			DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Engines).ParamDescription = c.str_Engines;

			DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Temperatures).ParamDescription = c.str_Temperatures;

			DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Pressures).ParamDescription = c.str_Pressures;

			DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Distances).ParamDescription = c.str_Distances;

			DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Levels).ParamDescription = c.str_Levels;

			DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.IDs).ParamDescription = c.str_IDs;


			DesignerParamListExtenders.GetCommonExpressionByChildType(designerParams, AGInterfaces.CommonChildType.Speed).ParamDescription = c.str_Speed;

			DesignerParamListExtenders.GetCommonExpressionByChildType(designerParams, AGInterfaces.CommonChildType.AreaCalculation).ParamDescription = c.str_AreaCalculation;

			DesignerParamListExtenders.GetCommonExpressionByChildType(designerParams, AGInterfaces.CommonChildType.WorkingTimeControl).ParamDescription = c.str_WorkingTimeControl;

			DesignerParamListExtenders.GetCommonExpressionByChildType(designerParams, AGInterfaces.CommonChildType.Tachograph).ParamDescription = c.str_Tachograph;

			DesignerParamListExtenders.GetCommonExpressionByChildType(designerParams, AGInterfaces.CommonChildType.TableParams).ParamDescription = c.str_TableParams;

			DesignerParamListExtenders.GetCommonExpressionByChildType(designerParams, AGInterfaces.CommonChildType.FinalParams).ParamDescription = c.str_FinalParams;

			DesignerParamListExtenders.GetCommonExpressionByChildType(designerParams, AGInterfaces.CommonChildType.DrivingQuality).ParamDescription = c.str_DrivingQuality;

			DesignerParamListExtenders.GetCommonExpressionByChildType(designerParams, AGInterfaces.CommonChildType.TechControl).ParamDescription = c.str_TechControl;


			// Moves each group entry to the index equal to its enum value, so groups appear in
			// enum order. For example, a group with value 2 found at index 5 is removed and
			// reinserted at 2. Entries already in place are left alone. With four items, values 3
			// and above are skipped, so the last slot is never a target.
			foreach (ParamGroupType pGroup in Enum.GetValues(typeof(ParamGroupType)))
			{
				var param = DesignerParamListExtenders.GetParamByType(designerParams, pGroup);

				if (designerParams.IndexOf(param) == (int)pGroup) continue;

				if ((int)pGroup >= designerParams.Count() - 1) continue;

				designerParams.Remove(param);

				designerParams.Insert((int)pGroup, param);
			}

			// Starts from the stored selection; the code below may replace it with an equivalent
			// of the previously edited selection.
			currentParamGuid = settings.SelectedGuid;

			CalcPrmsSettings prevSettings = e.PrevEditedSettingsObject as CalcPrmsSettings;

			if (prevSettings != null && prevSettings.designerParamsList != null && settings.designerParamsList != null)
			{
				DesignerParam prevParam = prevSettings.designerParamsList.FirstOrDefault(x => x.isSelected == true);

				if (prevParam != null)
				{
					DesignerParam paramSelected = null;

					// A non-header entry inside the Common group is matched by its CommonChildType
					// rather than by guid.
					if (prevParam.paramType != ParamType.Common && prevParam.ParamGroupType == ParamGroupType.Common)
					{
						if (prevParam is DesignerParamExpression)
						{
							DesignerParamExpression paramExpr = prevParam as DesignerParamExpression;

							if (paramExpr != null)
								paramSelected = DesignerParamListExtenders.GetCommonExpressionByChildType(settings.designerParamsList, paramExpr.CommonChildType);
						}
					}
					else if (prevParam.paramType != ParamType.Common)
						paramSelected = settings.designerParamsList.FirstOrDefault(x => x.ParamGuid == prevParam.ParamGuid) ?? settings.designerParamsList.OfType<DesignerParamExpression>().FirstOrDefault(x => x.ParamGuid == prevParam.ParamGuid) ?? DesignerParamListExtenders.GetParamByType(settings.designerParamsList, prevParam.ParamGroupType);
					else paramSelected = DesignerParamListExtenders.GetParamByType(settings.designerParamsList, prevParam.ParamGroupType);

					// If nothing matched, the stored SelectedGuid stays the focus target.
					if (paramSelected != null) currentParamGuid = paramSelected.ParamGuid;
				}
			}
			RefreshGlobalParamsList();
		}

		void OnSynchronizerChanged(object sender, System.EventArgs e)
		{
			// Takes the list again from the synchronizer, because another view may have replaced
			// it, and then rebinds.
			designerParams = Synchronizer.designerParamsList;

			RefreshGlobalParamsList();
		}

		void SaveSettings(object sender, ControlSettingsEventArgs e)
		{
			CalcPrmsSettings settings = e.SettingsObject as CalcPrmsSettings;

			if (settings == null) return;

			// Stores each node's expansion in its parameter before saving. Parameters with no node
			// keep their earlier flag.
			foreach (var param in designerParams)
			{
				var node = paramTree.FindNodeByKeyID(param.ParamGuid);

				if (node != null)
					param.NodeExpanded = node.Expanded;
			}

			// SelectedGuid is written only when a node has focus; otherwise the value already in
			// settings stays.
			if (paramTree.FocusedNode != null)
				settings.SelectedGuid = (Guid)paramTree.FocusedNode.GetValue(guidColumn);
		
			// The order matters: wizard edits for the focused node go into the list first, then
			// the list is handed to the synchronizer and merged. Only after that are the final
			// settings written together with the correlation settings.
			ApplyWizardSettings(paramTree.FocusedNode);

			Synchronizer.designerParamsList = designerParams;

			global::AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, (AGInterfaces.IAutoGRAPHShell)Shell);

			// Takes the first inherited correlation setting for this element's guid, or null if
			// there is none.
			CorrByPrmsSettings correlation = ((AGInterfaces.IAutoGRAPHShell)Shell).GetMySettings(SettingsType.Correlations, ElementType.Param, e.Guid, InheritType.Inherited).OfType<CorrByPrmsSettings>().FirstOrDefault();

			Synchronizer.setSettings(settings, correlation);
		}

		void OnFocusedNodeChanged(object sender, System.EventArgs e)
		{
			// Records the new focus so that the next RefreshGlobalParamsList restores it.
			if (paramTree.FocusedNode != null)
				currentParamGuid = (Guid)paramTree.FocusedNode.GetValue(guidColumn);

			// Same push and merge as SaveSettings, so edits from the node being left reach the
			// synchronizer, but nothing is written to settings here.
			ApplyWizardSettings(paramTree.FocusedNode);

			Synchronizer.designerParamsList = designerParams;

			global::AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, (AGInterfaces.IAutoGRAPHShell)Shell);
		}

		internal void SetSmallImages(AGInterfaces.Extenders.ImageCollection ags)
		{
			// The field is static, so every panel instance shares the last collection set.
			SmallImages = ags.ToDEImageCollection();
		}

		public void RefreshGlobalParamsList()
		{
			try
			{
				// Expansion is read before DataSource is cleared, because clearing it drops the
				// current nodes and their expanded state.
				foreach (var treeListNode in designerParams)
				{
					var node = paramTree.FindNodeByKeyID(treeListNode.ParamGuid);

					if (node != null)
						treeListNode.NodeExpanded = node.Expanded;
				}

				paramTree.BeginUpdate();

				// Setting null first makes the tree rebuild even when the same list instance is
				// assigned again.
				paramTree.DataSource = null;

				paramTree.DataSource = designerParams;
			}
			finally
			{
				// EndUpdate sits in finally so that the tree leaves update mode even if rebinding
				// throws.
				paramTree.EndUpdate();

				if (!isFirstRefresh)
				{
					foreach (var param in designerParams)
					{
						// Nodes are matched to parameters by their guid key, so expansion survives
						// the rebuild.
						var curNode = paramTree.FindNodeByKeyID(param.ParamGuid);

						if (curNode != null)
							curNode.Expanded = param.NodeExpanded;
					}

					// If the focus target is not in the tree, focus and scroll stay as the rebind
					// left them.
					TreeListNode node = paramTree.FindNodeByKeyID(currentParamGuid);


					if (node != null)
					{
						paramTree.FocusedNode = node;
						paramTree.FocusedColumn = expressionColumn;
						paramTree.MakeNodeVisible(node);
						// MakeNodeVisible only brings the node into view; this line also scrolls
						// so that the node is the top row.
						paramTree.TopVisibleNodeIndex = paramTree.GetVisibleIndexByNode(node);
					}
				}
			}
		}
	}
}
