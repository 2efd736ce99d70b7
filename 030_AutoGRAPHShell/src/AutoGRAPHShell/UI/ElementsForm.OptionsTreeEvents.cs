/*
 * Handles events for the form's element tree and options tree: file and node drag-drop, search
 * filtering, context-menu gating, editor choice per option row, sorting, and turning module
 * settings on or off for the focused element. A checkbox change in the settings column goes
 * through HandleCellValueChanged. It saves pending edits, then adds or removes the module's
 * settings on the focused element's GrpComSettings or GrpIndSettings. It then copies the result to
 * every option node with the same type and array index and refreshes both trees. Focus changes and
 * file imports are allowed only when SaveSettings returns true.
 */
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.ProcessedAreaCalculation;
using AutoGRAPHShell.Modules.PropertiesRegistry;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI
{
	public partial class ElementsForm : CustomSetupForm
	{
		/// <summary>
		/// A Copy effect is treated as files dropped from outside the form, which are imported into
		/// the node under the cursor. A Move effect reparents the selected nodes under the hit
		/// node.
		/// </summary>
		private void HandleDragDrop(object e, DragEventArgs f)
		{
			DragDropEffects effect = f.Effect;
			if (effect == DragDropEffects.Copy)
			{
				string[] array = f.Data.GetData(DataFormats.FileDrop) as string[];
				if (array != null)
				{
					TreeListNode treeListNode4 = this.GetHitNode((TreeList)e, f.KeyState);
					if (treeListNode4 != null)
					{
						if (!this.SaveSettings(false, false))
						{
							return;
						}
						this.ChooseImportSource(array, treeListNode4);
					}
				}
			}
			else if (effect == DragDropEffects.Move)
			{
				TreeListNode treeListNode = this.GetHitNode((TreeList)e, f.KeyState);
				if (treeListNode != null)
				{
					ElementTreeViewNode parentNode = GetElementNode(treeListNode);
					// Only group nodes accept moved nodes. Other targets return at once, so the
					// effect is not reset and the filter is not reapplied.
					if (parentNode.Type != GroupNodeType.Group)
					{
						return;
					}
					// The target and all its ancestors are collected and left out of the move, so
					// a node cannot be moved into itself or its own subtree. For example, dropping
					// onto C along the path A>B>C leaves A, B and C where they are even if they
					// are selected.
					List<TreeListNode> list = new List<TreeListNode>();
					for (TreeListNode treeListNode2 = treeListNode; treeListNode2 != null; treeListNode2 = treeListNode2.ParentNode)
					{
						list.Add(treeListNode2);
					}
					IEnumerator<TreeListNode> enumerator = (from n in this.elementTree.Selection
					where !list.Contains(n)
					select n).GetEnumerator();
					try
					{
						while (enumerator.MoveNext())
						{
							TreeListNode treeListNode3 = enumerator.Current;
							this.elementTree.MoveNode(treeListNode3, treeListNode);
							// The data record's ParentID is updated to match the visual move in
							// the tree.
							GetElementNode(treeListNode3).ParentID = parentNode.ID;
						}
					}
					finally
					{
						if (enumerator != null)
						{
							enumerator.Dispose();
						}
					}
					if (this.elementTree.FocusedNode != null)
					{
						this.elementTree.MakeNodeVisible(this.elementTree.FocusedNode);
					}
					this.FilterAndFindNode(true);
				}
				f.Effect = DragDropEffects.None;
			}
			// Reached by every path except an early return, including a Copy drop that carries no
			// file list.
			this.ApplyFilterToNodes((TreeList)e);
		}

		/// <summary>
		/// Default filtering runs while the find text is blank. Otherwise the handler sets
		/// visibility itself and expands the ancestors of each matching node so the match can be
		/// seen.
		/// </summary>
		private void HandleNodeFilter(object e, FilterNodeEventArgs f)
		{
			TreeListNode node = f.Node;
			string text = (node != null) ? node.TreeList.FindFilterText : null;
			if (string.IsNullOrWhiteSpace(text))
			{
				return;
			}
			f.Handled = true;
			f.Node.Visible = f.IsFitDefaultFilter;
			if (!f.IsFitDefaultFilter)
			{
				return;
			}
			this.ExpandParentNodes(f.Node);
		}

		private void HandleMenuOpening(object e, CancelEventArgs f)
		{
			// The menu is suppressed when the focused element node has Id 0 or the focused option
			// has no Settings to act on.
			f.Cancel = (this.elementTree.FocusedNode.Id == 0 || GetOptionsNode(this.optionsTree.FocusedNode).Settings == null);
		}

		private void HandleCustomNodeCellEdit(object e, GetCustomNodeCellEditEventArgs f)
		{
			if (f.Column != this.settingsColumn)
			{
				return;
			}
			OptionsTreeViewNode optionsTreeViewNode = (OptionsTreeViewNode)((TreeList)e).GetDataRecordByNode(f.Node);
			// The checkbox editor is used only when Use has a value and the option is not
			// element-only. Every other case gets the default editor.
			f.RepositoryItem = ((!optionsTreeViewNode.Use.HasValue || optionsTreeViewNode.hasElementSettingsOnly) ? this.defaultEditor : this.checkEditItem);
		}

		private void HandleCellValueChanged(object e, CellValueChangedEventArgs f)
		{
			if (f.Column != this.settingsColumn)
			{
				return;
			}
			// The flag skips exactly one value change and is then cleared.
			if (this.cancelRequested)
			{
				this.cancelRequested = false;
				return;
			}
			// Pending edits are saved before settings change. The result is ignored here, so the
			// change goes ahead even if saving fails.
			this.SaveSettings(true, false);
			ElementTreeViewNode elementTreeViewNode = GetElementNode(this.elementTree.FocusedNode);
			OptionsTreeViewNode optionsTreeViewNode = GetOptionsNode(f.Node);
			var module = optionsTreeViewNode.iModule;
			SettingsType settingsType = optionsTreeViewNode.Type;
			int settingsArrayIndex = optionsTreeViewNode.SettingsArrayIndex;
			// A value of true adds the settings. False or null removes them.
			bool? flag = (bool?)f.Value;
			if (settingsType == SettingsType.GrpComSettings)
			{
				if (flag == true)
				{
					if (module == AppStartup.AppSettings.propertiesRegistryModule)
					{
						// The properties-registry module gets a new empty GrpComSettings instead
						// of the option node's Settings. For an AutoGRAPH element that has a
						// cached geofence, the area properties are then recalculated.
						elementTreeViewNode.GrpComSettings.addSettings(module, new IAutoGRAPHSettings[]
						{
							new GrpComSettings()
						}, settingsArrayIndex);
						if (this.ElementKind == ElementType.AutoGRAPH && elementTreeViewNode.Type == GroupNodeType.AutoGRAPH)
						{
							GeoCache geoCache = elementTreeViewNode.GeoCache;
							if (((geoCache != null) ? geoCache.GeoFence : null) != null)
							{
								this.UpdateAreaProperties(elementTreeViewNode);
							}
						}
					}
					else
					{
						elementTreeViewNode.GrpComSettings.addSettings(module, optionsTreeViewNode.Settings, settingsArrayIndex);
					}
				}
				else if (module == AppStartup.AppSettings.propertiesRegistryModule)
				{
					bool flag2 = this.ElementKind == ElementType.AutoGRAPH && elementTreeViewNode.Type == GroupNodeType.AutoGRAPH;
					Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]> settings = elementTreeViewNode.GrpComSettings.Settings;
					IAutoGRAPHSettings autoGRAPHSettings;
					if (settings == null)
					{
						autoGRAPHSettings = null;
					}
					else
					{
						IAutoGRAPHSettings[] array = settings[module.ModuleInfo];
						autoGRAPHSettings = ((array != null) ? array[settingsArrayIndex] : null);
					}
					GrpComSettings grpComSettings = autoGRAPHSettings as GrpComSettings;
					int? num;
					if (grpComSettings == null)
					{
						num = null;
					}
					else
					{
						RegistryProperty[] properties = grpComSettings.properties;
						num = ((properties != null) ? new int?(properties.Length) : null);
					}
					int? num2 = num;
					// Confirmation is asked only when the existing registry settings hold at least
					// one property. A missing or empty property list removes them silently. Cancel
					// leaves the settings unchanged.
					if (num2.GetValueOrDefault() == 0 || XtraMessageBox.Show((!flag2) ? this.str_WarningRemovePropsText : this.str_WarningRemovePropsGeofenceText, this.str_WarningRemovePropsGeofenceTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
					{
						elementTreeViewNode.GrpComSettings.removeSettings(module, settingsArrayIndex);
						if (flag2)
						{
							this.UpdateAreaProperties(elementTreeViewNode);
						}
					}
				}
				else
				{
					elementTreeViewNode.GrpComSettings.removeSettings(module, settingsArrayIndex);
				}
			}
			else if (settingsType == SettingsType.GrpIndSettings)
			{
				if (flag == true)
				{
					elementTreeViewNode.GrpIndSettings.addSettings(module, optionsTreeViewNode.Settings, settingsArrayIndex);
				}
				else
				{
					elementTreeViewNode.GrpIndSettings.removeSettings(module, settingsArrayIndex);
				}
			}
			// The focused element is marked as modified. The edited option is reloaded from it,
			// and then its Settings and ElementSettings are pushed to the sibling option nodes
			// that share its type and array index.
			elementTreeViewNode.fixModifiedSettings(settingsType, module);
			ElementTreeViewNode elementTreeViewNode2 = this.elementTree.GetDataRecordByNode(this.elementTree.FocusedNode) as ElementTreeViewNode;
			optionsTreeViewNode.setSettings(this.elementNodesById, elementTreeViewNode2, false);
			foreach (OptionsTreeViewNode obj in from t in this.optionsNodes
			where t.ID != optionsTreeViewNode.ID && t.Type == optionsTreeViewNode.Type && t.SettingsArrayIndex == optionsTreeViewNode.SettingsArrayIndex
			select t)
			{
				TreeListNode treeListNode = this.optionsTree.FindNodeByKeyID(obj.ID);
				obj.Settings = optionsTreeViewNode.Settings;
				obj.ElementSettings = optionsTreeViewNode.ElementSettings;
				obj.setSettings(this.elementNodesById, elementTreeViewNode2, true);
				if (treeListNode != null)
				{
					this.optionsTree.RefreshCell(treeListNode, this.settingsColumn);
				}
			}
			if (module == AppStartup.AppSettings.propertiesRegistryModule)
			{
				// Registry values are applied between BeginSort and EndSort, so the element tree
				// re-sorts once instead of on each change.
				this.elementTree.BeginSort();
				this.ApplyRegistryValue(elementTreeViewNode);
				this.RefreshRegistryProperties(elementTreeViewNode);
				this.elementTree.EndSort();
			}
			// The settings view is refreshed and the edited cell redrawn before the editor closes,
			// so the checkbox shows the stored state.
			this.UpdateSettingsView(false, false);
			this.optionsTree.RefreshCell(f.Node, f.Column);
			this.optionsTree.CloseEditor();
		}

		/// <summary>
		/// Area values are computed from the element's "geofence-shape" KML object and stored only
		/// when at least one of the two numbers is nonzero. Any failure is logged and not rethrown,
		/// so a settings change still completes.
		/// </summary>
		private void UpdateAreaProperties(ElementTreeViewNode node)
		{
			try
			{
				Tuple<double, double> tuple = ProcessedAreaCalculationHybrid.CalculateSquarePerimeter(node.GeoCache.GetKMLObject("geofence-shape", null, default(Guid)));
				if (tuple.Item1 != 0.0 || tuple.Item2 != 0.0)
				{
					AppStartup.AppSettings.SetAreaProps(ElementType.AutoGRAPH, node.ID, ElementType.AutoGRAPH, new Tuple<double, double>(tuple.Item1, tuple.Item2), true, default(DateTime));
				}
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError("PropertiesRegistryGeofence", ex, null, Array.Empty<object>());
			}
		}

		/// <summary>
		/// In any column except the name column, rows sort by Use first (null before false before
		/// true), then rows without children before rows with children, then by name text. The name
		/// column skips the Use step.
		/// </summary>
		private void HandleCompareNodeValues(object e, CompareNodeValuesEventArgs f)
		{
			OptionsTreeViewNode optionsTreeViewNode = GetOptionsNode(f.Node1);
			OptionsTreeViewNode optionsTreeViewNode2 = GetOptionsNode(f.Node2);
			int num;
			if (f.Column != this.nameColumn)
			{
				num = Nullable.Compare<bool>(optionsTreeViewNode.Use, optionsTreeViewNode2.Use);
				if (num == 0)
				{
					bool flag = f.Node1.HasChildren;
					num = flag.CompareTo(f.Node2.HasChildren);
					if (num == 0)
					{
						num = string.Compare(f.Node1.GetDisplayText(this.nameColumn), f.Node2.GetDisplayText(this.nameColumn));
					}
				}
			}
			else
			{
				bool flag = f.Node1.HasChildren;
				num = flag.CompareTo(f.Node2.HasChildren);
				if (num == 0)
				{
					num = string.Compare(f.Node1.GetDisplayText(this.nameColumn), f.Node2.GetDisplayText(this.nameColumn));
				}
			}
			f.Result = num;
		}

		private void HandleBeforeFocusNode(object e, BeforeFocusNodeEventArgs f)
		{
			// Focus cannot move while SaveSettings reports failure, so unsaved edits are not lost.
			f.CanFocus = this.SaveSettings(false, false);
		}

		private void HandleMouseDown2(object e, MouseEventArgs f)
		{
			TreeList treeList = (TreeList)e;
			// Only right clicks are handled, and only while the tree is in its regular state, not
			// during editing or dragging.
			if (f.Button != MouseButtons.Right || treeList.State != TreeListState.Regular)
			{
				return;
			}
			TreeListHitInfo treeListHitInfo = treeList.CalcHitInfo(f.Location);
			switch (treeListHitInfo.HitInfoType)
			{
			case (HitInfoType)1:
			case (HitInfoType)12:
			case (HitInfoType)13:
			case (HitInfoType)15:
				// The clicked node is focused before the popup opens, because the menu handlers
				// read the focused nodes.
				treeList.FocusedNode = treeListHitInfo.Node;
				this.contextMenu2.ShowPopup(treeList.PointToScreen(f.Location));
				return;
			}
		}

		private void HandleBeforeNodeEdit(object e, CancelEventArgs f)
		{
			ElementTreeViewNode elementTreeViewNode = GetElementNode(this.elementTree.FocusedNode);
			OptionsTreeViewNode optionsTreeViewNode = GetOptionsNode(this.optionsTree.FocusedNode);
			// When the pair is a target node, the edit is cancelled and a refresh is flagged as
			// pending. Otherwise the flag is cleared and the bar items are updated.
			if (this.IsTargetNode(elementTreeViewNode, optionsTreeViewNode))
			{
				this.isRefreshPending = true;
				f.Cancel = true;
				return;
			}
			this.isRefreshPending = false;
			this.UpdateBarItemStates();
		}
	}
}
