/*
 * Handles events from the element tree and the options tree of the settings form: drag and drop,
 * filtering, editing option check cells, context menus, tab switching and clipboard copy and
 * paste. A drop either imports dropped files into the node under the cursor or moves the selected
 * elements under a new parent. Ticking an option cell adds or removes group or individual settings
 * on the focused element and then pushes the new state to every options node with the same module
 * and settings type. Several handlers call ApplySettings first so pending edits are committed
 * before focus moves, files are imported or items are copied. Menus and toolbar buttons are
 * enabled only when IsMatchingOptionsNode accepts the focused element and options nodes.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.PropertiesRegistry;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Modules.PropertiesRegistry;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI
{
	public partial class ElementsForm : CustomSetupForm
	{
		/// <summary>
		/// A Copy effect means files were dropped and a Move effect means tree nodes were dragged;
		/// both use the node under the cursor, and the find filter is reapplied at the end.
		/// </summary>
		private void OnElementDragDrop(object sender, DragEventArgs e)
		{
			TreeList tree = (TreeList) sender;
			if (e.Effect == DragDropEffects.Copy)
			{
				string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
				if (files != null)
				{
					TreeListNode targetNode = GetNodeUnderCursor(tree, e.KeyState);
					if (targetNode != null)
					{
						// If pending settings cannot be applied, the method returns at once, so no
						// import happens and ApplyFindFilter is skipped.
						if (!ApplySettings(false, false))
						{
							return;
						}
						ShowImportDialog(files, targetNode);
					}
				}
			}
			if (e.Effect == DragDropEffects.Move)
			{
				TreeListNode parentNode = GetNodeUnderCursor(tree, e.KeyState);
				if (parentNode != null)
				{
					DragMoveState state = new DragMoveState();
					ElementTreeViewNode parentElement = GetElementNode(parentNode);
					// Only a NODE-type group can take children; dropping on a leaf returns without
					// clearing the effect or reapplying the find filter.
					if (parentElement.Type != GroupNodeType.NODE)
					{
						return;
					}
					// The target and all its ancestors are excluded so no node is moved into its
					// own subtree; dropping B onto its child C excludes C and B, so B stays where
					// it is.
					state.excludedNodes = new List<TreeListNode>();
					for (TreeListNode node = parentNode; node != null; node = node.ParentNode)
					{
						state.excludedNodes.Add(node);
					}
					foreach (TreeListNode movedNode in elementTree.Selection.Where(state.IsNotExcluded))
					{
						elementTree.MoveNode(movedNode, parentNode);
						// The data record's ParentID is updated to match the node's new position
						// in the tree.
						GetElementNode(movedNode).ParentID = parentElement.ID;
					}
					if (elementTree.FocusedNode != null)
					{
						elementTree.MakeNodeVisible(elementTree.FocusedNode);
					}
					FilterOptionsTree(true);
				}
				e.Effect = DragDropEffects.None;
			}
			ApplyFindFilter(tree);
		}

		/// <summary>
		/// Custom filtering applies only when find text is present; matching nodes get their
		/// parents expanded so the matches can be seen.
		/// </summary>
		private void OnFilterNode(object sender, FilterNodeEventArgs e)
		{
			TreeListNode node = e.Node;
			string filterText = node != null ? node.TreeList.FindFilterText : null;
			if (string.IsNullOrWhiteSpace(filterText))
			{
				return;
			}
			e.Handled = true;
			e.Node.Visible = e.IsFitDefaultFilter;
			if (e.IsFitDefaultFilter)
			{
				ExpandParents(e.Node);
			}
		}

		private void OnOptionsMenuOpening(object sender, CancelEventArgs e)
		{
			// The menu is suppressed when the focused element node has Id 0 or the focused option
			// carries no settings.
			e.Cancel = elementTree.FocusedNode.Id == 0 || GetOptionsNode(optionsTree.FocusedNode).Settings == null;
		}

		/// <summary>
		/// A check editor is used only when Applied has a value and the option is not element-only;
		/// all other cells get the default editor.
		/// </summary>
		private void OnGetCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
		{
			if (e.Column != OptionsColumn)
			{
				return;
			}
			OptionsTreeViewNode optionsNode = (OptionsTreeViewNode) ((TreeList) sender).GetDataRecordByNode(e.Node);
			RepositoryItem editor;
			if (optionsNode.Applied.HasValue && !optionsNode.hasElementSettingsOnly)
			{
				editor = checkEditItem;
			}
			else
			{
				editor = defaultEditItem;
			}
			e.RepositoryItem = editor;
		}

		private void OnOptionsCellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			ModuleTypeFilter filter = new ModuleTypeFilter();
			if (e.Column != OptionsColumn)
			{
				return;
			}
			// changeRejected is a one-shot flag: it swallows exactly one value change and then
			// clears itself.
			if (changeRejected)
			{
				changeRejected = false;
				return;
			}
			ApplySettings(true, false);
			ElementTreeViewNode element = GetElementNode(elementTree.FocusedNode);
			filter.optionsNode = GetOptionsNode(e.Node);
			filter.module = filter.optionsNode.iModule;
			filter.settingsType = filter.optionsNode.Type;
			int index = filter.optionsNode.SettingsArrayIndex;
			// Only true adds settings; both false and null fall through to the removal branches.
			bool? value = (bool?) e.Value;
			SettingsType settingsType = filter.settingsType;
			if (settingsType == SettingsType.GROUP)
			{
				if (value == true)
				{
					// For the properties registry module, a new empty GrpComSettings is added
					// instead of the option's own settings.
					if (filter.module == AppState.ModuleRegistry.propertiesRegistryModule)
					{
						element.GrpComSettings.addSettings(filter.module, new IAutoGRAPHSettings[] { new AutoGRAPHShell.Modules.PropertiesRegistry.GrpComSettings() }, index);
						GeoCache geoCache = element.GeoCache;
						if (SelectedElementType == ElementType.OBU && element.Type == GroupNodeType.LEAVE && geoCache != null && geoCache.GeoFence != null)
						{
							RefreshGeofenceProperties(element);
						}
					}
					else
					{
						element.GrpComSettings.addSettings(filter.module, filter.optionsNode.Settings, index);
					}
				}
				else if (filter.module == AppState.ModuleRegistry.propertiesRegistryModule)
				{
					bool isObuLeave = SelectedElementType == ElementType.OBU && element.Type == GroupNodeType.LEAVE;
					Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]> allSettings = element.GrpComSettings.Settings;
					// The property count comes from a null-checked chain; with no properties (null
					// or zero) the settings are removed without asking, otherwise only after OK,
					// and Cancel leaves them in place.
					IAutoGRAPHSettings[] moduleSettings = allSettings != null ? allSettings[filter.module.ModuleInfo] : null;
					IAutoGRAPHSettings settings = moduleSettings != null ? moduleSettings[index] : null;
					AutoGRAPHShell.Modules.PropertiesRegistry.GrpComSettings propertiesSettings = settings as AutoGRAPHShell.Modules.PropertiesRegistry.GrpComSettings;
					RegistryProperty[] properties = propertiesSettings != null ? propertiesSettings.properties : null;
					int? propertyCount = properties != null ? properties.Length : (int?) null;
					if (propertyCount.GetValueOrDefault() == 0 || XtraMessageBox.Show(isObuLeave ? str_WarningRemovePropsGeofenceText : str_WarningRemovePropsText, str_WarningRemovePropsGeofenceTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
					{
						element.GrpComSettings.removeSettings(filter.module, index);
						if (isObuLeave)
						{
							RefreshGeofenceProperties(element);
						}
					}
				}
				else
				{
					element.GrpComSettings.removeSettings(filter.module, index);
				}
			}
			else if (settingsType == SettingsType.INDIVIDUAL)
			{
				if (value == true)
				{
					element.GrpIndSettings.addSettings(filter.module, filter.optionsNode.Settings, index);
				}
				else
				{
					element.GrpIndSettings.removeSettings(filter.module, index);
				}
			}
			// After the add or remove, the edited option re-reads its settings with false, and
			// every option with the same module and type re-reads with true and takes the same
			// Settings and ElementSettings, so duplicates show the same state.
			element.fixModifiedSettings(filter.settingsType, filter.module);
			ElementTreeViewNode focusedElement = elementTree.GetDataRecordByNode(elementTree.FocusedNode) as ElementTreeViewNode;
			filter.optionsNode.setSettings(nodesByGuid, focusedElement, false);
			foreach (OptionsTreeViewNode sameNode in optionsNodes.Where(filter.MatchesModuleAndType))
			{
				sameNode.setSettings(nodesByGuid, focusedElement, true);
				sameNode.Settings = filter.optionsNode.Settings;
				sameNode.ElementSettings = filter.optionsNode.ElementSettings;
				TreeListNode treeNode = optionsTree.FindNodeByKeyID(sameNode.ID);
				if (treeNode != null)
				{
					optionsTree.RefreshCell(treeNode, OptionsColumn);
				}
			}
			// A properties registry change can alter the element's number and identifier, so both
			// are re-read between BeginSort and EndSort.
			if (filter.module == AppState.ModuleRegistry.propertiesRegistryModule)
			{
				elementTree.BeginSort();
				ReadNodeNumber(element);
				ReadNodeIdentifier(element);
				elementTree.EndSort();
			}
			UpdateSelectionState(false, false);
			optionsTree.CloseEditor();
			optionsTree.RefreshCell(e.Node, e.Column);
		}

		private void OnBeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
		{
			// Focus stays on the current node when its pending settings cannot be applied.
			e.CanFocus = ApplySettings(false, false);
		}

		private void OnKeyDown2(object sender, KeyEventArgs e)
		{
			Keys key = e.KeyCode;
			// Ctrl+C clicks the copy item and Ctrl+V the paste item; a plain C returns unhandled.
			if (key == Keys.C)
			{
				if (e.Control)
				{
					copyItem3.PerformClick();
					e.Handled = true;
				}
				return;
			}
			if (key == Keys.V && e.Control)
			{
				pasteItem.PerformClick();
				e.Handled = true;
			}
		}

		/// <summary>
		/// A right-click opens the context menu only in the normal state and only over empty space,
		/// a row, a column button or a cell; the node under the cursor, which may be null, is
		/// focused first.
		/// </summary>
		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			TreeList tree = (TreeList) sender;
			if (e.Button != MouseButtons.Right)
			{
				return;
			}
			if (tree.State != TreeListState.NormalState)
			{
				return;
			}
			TreeListHitInfo hitInfo = tree.CalcHitInfo(e.Location);
			if (hitInfo.HitInfoType != HitInfoType.Empty && hitInfo.HitInfoType != HitInfoType.Row && hitInfo.HitInfoType != HitInfoType.ColumnButton && hitInfo.HitInfoType != HitInfoType.Cell)
			{
				return;
			}
			tree.FocusedNode = hitInfo.Node;
			contextMenu.ShowPopup(tree.PointToScreen(e.Location));
		}

		/// <summary>
		/// When the focused nodes do not match, isDirty is set and the menu is cancelled; otherwise
		/// isDirty is cleared and the toolbar is refreshed.
		/// </summary>
		private void OnPopupMenuOpening(object sender, CancelEventArgs e)
		{
			ElementTreeViewNode elementNode = GetElementNode(elementTree.FocusedNode);
			OptionsTreeViewNode optionsNode = GetOptionsNode(optionsTree.FocusedNode);
			if (IsMatchingOptionsNode(elementNode, optionsNode))
			{
				isDirty = false;
				UpdateToolbarState();
			}
			else
			{
				isDirty = true;
				e.Cancel = true;
			}
		}

		private void UpdateToolbarState()
		{
			ElementTreeViewNode elementNode = GetElementNode(elementTree.FocusedNode);
			OptionsTreeViewNode optionsNode = GetOptionsNode(optionsTree.FocusedNode);
			// Editing needs matching, visible focused nodes in both trees and an option type other
			// than the default.
			bool canEdit = IsMatchingOptionsNode(elementNode, optionsNode)
				&& elementTree.FocusedNode != null && elementTree.FocusedNode.Visible
				&& optionsTree.FocusedNode != null && optionsTree.FocusedNode.Visible
				&& optionsNode.Type != default(SettingsType);
			bool canCopy;
			if (canEdit)
			{
				// Copy is allowed when the option is applied, or when it is not applied but still
				// has element settings.
				if (optionsNode.Applied.HasValue && optionsNode.Applied.Value)
				{
					canCopy = true;
				}
				else
				{
					canCopy = optionsNode.ElementSettings != null;
				}
			}
			else
			{
				canCopy = false;
			}
			copyItem3.Enabled = canCopy;
			// Paste is enabled only when the clipboard holds data in the format used by the copy
			// and paste items.
			pasteItem.Enabled = Clipboard.ContainsData(global::StringDecoder.DecodeString("", 58710));
			// Clearing a group also needs a non-element-only option and a focused NODE-type
			// element with children.
			clearGroupItem.Enabled = canEdit
				&& !optionsNode.hasElementSettingsOnly
				&& elementNode.Type == GroupNodeType.NODE
				&& elementTree.FocusedNode.HasChildren;
		}

		private void OnTabPageChanging(object sender, TabPageChangingEventArgs e)
		{
			// Pages without a settings context are skipped; otherwise the module of the page being
			// left is deactivated.
			if (e.PrevPage == null || e.PrevPage.Tag == null)
			{
				return;
			}
			ModuleControl module = ((ModuleSettingsContext) e.PrevPage.Tag).Module;
			if (module != null)
			{
				module.OnDeactivate();
			}
		}

		private void OnTabPageChanged(object sender, TabPageChangedEventArgs e)
		{
			if (optionsTree.FocusedNode != null)
			{
				// The newly selected tab index is stored on the focused option before its module
				// is loaded.
				optionsNodes[optionsTree.FocusedNode.Id].TabIndex = optionsTabs.SelectedTabPageIndex;
			}
			LoadSelectedModule();
		}

		private void OnCopyItemClick(object sender, ItemClickEventArgs e)
		{
			CopySelection();
		}

		private void OnCutItemClick(object sender, ItemClickEventArgs e)
		{
			CopySelection();
			// Cut copies the selection and then clicks the close button.
			closeButton.PerformClick();
		}

		private void CopySelection()
		{
			// The result of ApplySettings is ignored here, so the copy goes ahead even if applying
			// fails.
			ApplySettings(false, false);
			CopyPaste<ElementExchangeItem[]>.Copy(GetCopyItems(), global::StringDecoder.DecodeString("", 61572));
		}

		private void OnPasteItemClick(object sender, ItemClickEventArgs e)
		{
			ElementExchangeItem[] items = CopyPaste<ElementExchangeItem[]>.Paste(global::StringDecoder.DecodeString("", 62755));
			PasteElements(items, 0, 0, 0, null, null);
		}
	}
}
