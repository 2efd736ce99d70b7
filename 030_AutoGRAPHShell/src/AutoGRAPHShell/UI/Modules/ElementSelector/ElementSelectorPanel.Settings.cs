/*
 * Saves and restores the element selector panel's state through ControlSettingsEventArgs, and
 * tracks which device, source and group the tree's focused node selects. SaveSettings copies the
 * panel's state into the event's settings object: column widths, alignments, sort state, checked
 * GUIDs and editor-form geometry go into a ViewSettings, while view mode, grouping, path and
 * source details go into a ViewDevSettings. ApplySettings first creates the three editor forms and
 * then restores the same fields in reverse. SaveSettings reads the geometry of those forms.
 * OnFocusedNodeChanged drives UpdateSelectedSource, which works out the selection from the focused
 * node and notifies the shell's device selector and any SelectionChanged subscribers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.SourceProviders;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using AutoGRAPHShell.Modules.ElementSelector;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using TKCommon;
using View = AutoGRAPHShell.Modules.ElementSelector.View;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
	public partial class ElementSelectorPanel : ModuleControl
	{
		private void SaveSettings(object sender, ControlSettingsEventArgs e)
		{
			ViewSettings viewSettings = e.SettingsObject as ViewSettings;
			if (viewSettings != null)
			{
				// The `as` cast stores null when the find box holds something other than a string.
				viewSettings.findText = this.FindTextItem.EditValue as string;
				viewSettings.nameColumnWidth = this.GroupColumn.Width;
				viewSettings.numberColumnWidth = this.numberColumn.Width;
				viewSettings.identifierColumnWidth = this.IdentifierColumn.Width;
				// CountColumn's width is stored under squareColumnWidth, and ApplySettings reads
				// it back into CountColumn, so both sides must keep the same pairing.
				viewSettings.squareColumnWidth = this.CountColumn.Width;
				viewSettings.perimeterColumnWidth = this.PerimeterColumn.Width;
				viewSettings.nameColumnAlignment = this.GroupColumn.AppearanceCell.TextOptions.HAlignment;
				viewSettings.numberColumnAlignment = this.numberColumn.AppearanceCell.TextOptions.HAlignment;
				viewSettings.serialNoColumnAlignment = this.IdColumn.AppearanceCell.TextOptions.HAlignment;
				viewSettings.receivingColumnAlignment = this.ReceivingColumn.AppearanceCell.TextOptions.HAlignment;
				viewSettings.messageColumnAlignment = this.MessageColumn.AppearanceCell.TextOptions.HAlignment;
				viewSettings.identifierColumnAlignment = this.IdentifierColumn.AppearanceCell.TextOptions.HAlignment;
				viewSettings.squareColumnAlignment = this.CountColumn.AppearanceCell.TextOptions.HAlignment;
				viewSettings.perimeterColumnAlignment = this.PerimeterColumn.AppearanceCell.TextOptions.HAlignment;
				viewSettings.activeFilter = this.ActiveFilterItem.Checked;
				// Sort orders and indexes are saved by position, one entry per column in
				// ElementTree.Columns order. ApplySettings restores them by index after
				// RebuildColumns, so a change in column order between save and load moves them
				// onto other columns.
				viewSettings.columnSortOrders = (from c in this.ElementTree.Columns
					select (int)c.SortOrder).ToArray<int>();
				viewSettings.columnSortIndexes = (from c in this.ElementTree.Columns
					select c.SortIndex).ToArray<int>();
				viewSettings.guid = this.DeviceGuid;
				// Copying into a SortedSet stores the GUIDs in sorted order, whatever order they
				// were checked in.
				viewSettings.checkedGuids = new SortedSet<Guid>(this.GetCheckedGuids(false));
				viewSettings.showTotalRow = this.ShowElementsItem.Checked;
				viewSettings.columnsEditFormLeft = this.ColumnsEditForm.Left;
				viewSettings.columnsEditFormTop = this.ColumnsEditForm.Top;
				viewSettings.columnsEditFormWidth = this.ColumnsEditForm.Width;
				viewSettings.columnsEditFormHeight = this.ColumnsEditForm.Height;
				viewSettings.groupEditFormWidth = this.src.Width;
				viewSettings.groupEditFormHeight = this.src.Height;
				viewSettings.virtualTreesEditFormWidth = this.VirtualTreeEditor.Width;
				viewSettings.virtualTreesEditFormHeight = this.VirtualTreeEditor.Height;
				viewSettings.currentVirtualTreeGuid = this.CurrentVirtualTreeGuid;
			}
			ViewDevSettings viewDevSettings = e.SettingsObject as ViewDevSettings;
			if (viewDevSettings != null)
			{
				// If neither ShowGroupsItem nor ShowSourcesItem is checked, view keeps whatever
				// value the settings object already held.
				if (this.ShowGroupsItem.Checked)
				{
					viewDevSettings.view = View.TreeView;
				}
				else if (this.ShowSourcesItem.Checked)
				{
					viewDevSettings.view = View.ListView;
				}
				// An unchecked item maps to Single and a checked one to Total. ApplySettings
				// checks the item again only for Total.
				viewDevSettings.grouping = ((!this.GroupingItem.Checked) ? Grouping.Single : Grouping.Total);
				viewDevSettings.groupPath = this.GroupPath;
				viewDevSettings.path = this.Path;
				viewDevSettings.dateTime = this.SourceDate;
				viewDevSettings.sourceType = this.SourceKind;
				viewDevSettings.binFormatType = this.BinFormat;
				viewDevSettings.lastGroupingGuid = this.LastGroupingGuid;
			}
			// These three lines run after both branches, even when the settings object is of
			// neither type.
			this.ColumnsEditForm.Owner = null;
			this.src.Owner = null;
			this.VirtualTreeEditor.Owner = null;
		}

		/// <summary>
		/// Creates new column, group-list and virtual-tree editor forms, translates them through
		/// the shell and gives them the main window as owner. Widths and alignments are applied
		/// before RebuildColumns and sort state after it. The view mode and source selection come
		/// next, and the virtual tree list, read from the module settings, comes last.
		/// </summary>
		private void ApplySettings(object sender, ControlSettingsEventArgs e)
		{
			this.ColumnsEditForm = new ESColumnsEditForm
			{
				AutoGraphShell = e.ShellProvider
			};
			e.ShellProvider.TranslateForm(this.ColumnsEditForm);
			this.ColumnsEditForm.Owner = AppStartup.MainWindow;
			this.src = new GroupListEditorControl
			{
				HostShell = e.ShellProvider
			};
			e.ShellProvider.TranslateForm(this.src);
			this.src.Owner = AppStartup.MainWindow;
			this.VirtualTreeEditor = new VirtualTreeEditForm(this.elementType, this.Shell);
			e.ShellProvider.TranslateForm(this.VirtualTreeEditor);
			this.VirtualTreeEditor.Owner = AppStartup.MainWindow;
			ViewSettings viewSettings = e.SettingsObject as ViewSettings;
			if (viewSettings != null)
			{
				this.FindTextItem.EditValue = viewSettings.findText;
				this.ActiveFilterItem.Checked = viewSettings.activeFilter;
				this.CurrentVirtualTreeGuid = viewSettings.currentVirtualTreeGuid;
				// A width of zero or less counts as "not saved", so the designer width stays. For
				// example, nameColumnWidth 0 leaves GroupColumn unchanged, while 150 sets it to
				// 150.
				if (viewSettings.nameColumnWidth > 0)
				{
					this.GroupColumn.Width = viewSettings.nameColumnWidth;
				}
				if (viewSettings.numberColumnWidth > 0)
				{
					this.numberColumn.Width = viewSettings.numberColumnWidth;
				}
				if (viewSettings.identifierColumnWidth > 0)
				{
					this.IdentifierColumn.Width = viewSettings.identifierColumnWidth;
				}
				if (viewSettings.squareColumnWidth > 0)
				{
					this.CountColumn.Width = viewSettings.squareColumnWidth;
				}
				if (viewSettings.perimeterColumnWidth > 0)
				{
					this.PerimeterColumn.Width = viewSettings.perimeterColumnWidth;
				}
				// HAlignment.Default counts as "not saved", so the column keeps its current
				// alignment.
				if (viewSettings.nameColumnAlignment != HAlignment.Default)
				{
					this.GroupColumn.AppearanceCell.TextOptions.HAlignment = viewSettings.nameColumnAlignment;
				}
				if (viewSettings.numberColumnAlignment != HAlignment.Default)
				{
					this.numberColumn.AppearanceCell.TextOptions.HAlignment = viewSettings.numberColumnAlignment;
				}
				if (viewSettings.serialNoColumnAlignment != HAlignment.Default)
				{
					this.IdColumn.AppearanceCell.TextOptions.HAlignment = viewSettings.serialNoColumnAlignment;
				}
				if (viewSettings.receivingColumnAlignment != HAlignment.Default)
				{
					this.ReceivingColumn.AppearanceCell.TextOptions.HAlignment = viewSettings.receivingColumnAlignment;
				}
				if (viewSettings.messageColumnAlignment != HAlignment.Default)
				{
					this.MessageColumn.AppearanceCell.TextOptions.HAlignment = viewSettings.messageColumnAlignment;
				}
				if (viewSettings.identifierColumnAlignment != HAlignment.Default)
				{
					this.IdentifierColumn.AppearanceCell.TextOptions.HAlignment = viewSettings.identifierColumnAlignment;
				}
				if (viewSettings.squareColumnAlignment != HAlignment.Default)
				{
					this.CountColumn.AppearanceCell.TextOptions.HAlignment = viewSettings.squareColumnAlignment;
				}
				if (viewSettings.perimeterColumnAlignment != HAlignment.Default)
				{
					this.PerimeterColumn.AppearanceCell.TextOptions.HAlignment = viewSettings.perimeterColumnAlignment;
				}
				// One saved GUID seeds the current, Last and Snapshot copies, so they start out
				// equal after loading.
				this.SnapshotGuid = (this.LastGuid = (this.DeviceGuid = viewSettings.guid));
				// A null checkedGuids becomes an empty set. Because of the chained assignment,
				// CheckedGuids and LastCheckedGuids refer to the same HashSet instance.
				this.LastCheckedGuids = (this.CheckedGuids = ((viewSettings.checkedGuids != null) ? new HashSet<Guid>(viewSettings.checkedGuids) : new HashSet<Guid>()));
				// The item is clicked, not just set, so its click handling runs, and only when the
				// saved value differs from the current one.
				if (viewSettings.showTotalRow != this.ShowElementsItem.Checked)
				{
					this.ShowElementsItem.PerformClick();
				}
				// A width of 0 means no geometry was stored. When geometry was stored, the form's
				// Tag is set to true. The group editor below restores only its size, not its
				// location.
				if (viewSettings.columnsEditFormWidth != 0)
				{
					this.ColumnsEditForm.Left = viewSettings.columnsEditFormLeft;
					this.ColumnsEditForm.Top = viewSettings.columnsEditFormTop;
					this.ColumnsEditForm.Width = viewSettings.columnsEditFormWidth;
					this.ColumnsEditForm.Height = viewSettings.columnsEditFormHeight;
					this.ColumnsEditForm.Tag = true;
				}
				if (viewSettings.groupEditFormWidth != 0)
				{
					this.src.Width = viewSettings.groupEditFormWidth;
					this.src.Height = viewSettings.groupEditFormHeight;
					this.src.Tag = true;
				}
				if (viewSettings.virtualTreesEditFormWidth != 0)
				{
					this.VirtualTreeEditor.Width = viewSettings.virtualTreesEditFormWidth;
					this.VirtualTreeEditor.Height = viewSettings.virtualTreesEditFormHeight;
					this.VirtualTreeEditor.Tag = true;
				}
			}
			// Each form's bounds go through getCorrectedBounds with BoundsSpecified.Location and
			// the bounds of the screen showing this panel. This happens whether or not anything
			// was restored.
			this.ColumnsEditForm.Bounds = this.ColumnsEditForm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));
			this.VirtualTreeEditor.Bounds = this.VirtualTreeEditor.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));
			this.src.Bounds = this.src.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));
			// StatusColumns is a new list built from SourceColumns, and the columns are rebuilt
			// from it. This is why the saved sort state is applied only after this point.
			this.StatusColumns = new List<AGStatusColumnInfo>(this.SourceColumns);
			this.RebuildColumns();
			if (viewSettings != null)
			{
				if (viewSettings.columnSortOrders != null)
				{
					// Math.Min limits the loop. For example, 8 saved entries and 6 current columns
					// restore the first 6; any columns beyond the saved count keep their sort.
					for (int i = 0; i < Math.Min(viewSettings.columnSortOrders.Length, this.ElementTree.Columns.Count); i++)
					{
						this.ElementTree.Columns[i].SortOrder = (SortOrder)viewSettings.columnSortOrders[i];
					}
				}
				if (viewSettings.columnSortIndexes != null)
				{
					for (int j = 0; j < Math.Min(viewSettings.columnSortIndexes.Length, this.ElementTree.Columns.Count); j++)
					{
						this.ElementTree.Columns[j].SortIndex = viewSettings.columnSortIndexes[j];
					}
				}
			}
			ViewDevSettings viewDevSettings = e.SettingsObject as ViewDevSettings;
			if (viewDevSettings != null)
			{
				// TreeView clicks ShowGroupsItem, ListView clicks ShowSourcesItem, and any other
				// value clicks neither.
				View view = viewDevSettings.view;
				if (view != View.TreeView)
				{
					if (view == View.ListView)
					{
						this.ShowSourcesItem.PerformClick();
					}
				}
				else
				{
					this.ShowGroupsItem.PerformClick();
				}
				this.GroupingItem.Checked = (viewDevSettings.grouping == Grouping.Total);
				// Each restored value seeds its current, Last and Snapshot fields in one chain.
				// The date instead seeds SourceDate, LastDateTime and sql.
				this.SnapshotGroupPath = (this.LastGroupPath = (this.GroupPath = viewDevSettings.groupPath));
				this.SnapshotPath = (this.LastPath = (this.Path = viewDevSettings.path));
				this.sql = (this.LastDateTime = (this.SourceDate = viewDevSettings.dateTime));
				this.SnapshotSourceKind = (this.LastSourceKind = (this.SourceKind = viewDevSettings.sourceType));
				this.SnapshotBinFormat = (this.LastBinFormat = (this.BinFormat = viewDevSettings.binFormatType));
				this.LastGroupingGuid = viewDevSettings.lastGroupingGuid;
			}
			this.ApplySkinColors(this.ElementTree.LookAndFeel);
			// Reads the module settings with Guid.Empty and InheritType.OnlyCurrent and takes the
			// first returned entry as ModComSettings, whose virtual trees fill both combo boxes.
			ModComSettings modComSettings = (ModComSettings)this.Shell.GetMySettings(SettingsType.IFV, ElementType.BUF, Guid.Empty, InheritType.OnlyCurrent)[0];
			this.VirtualTrees = modComSettings.VirtualTrees;
			this.RefreshListVirtualTreeComboBox();
			this.RefreshCurrentVirtualTreeComboBox();
		}

		private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			// Depth resets to 0 on each focus change. The shell's own Guid is passed as the device
			// to invalidate.
			this.DefaultDepth = 0;
			this.UpdateSelectedSource(e.Node, this.Shell.Guid);
		}

		/// <summary>
		/// Refreshes the tree and then returns early, changing nothing, when DataSource is not a
		/// List&lt;ElementTreeListNode&gt;. A node's Id is used as its index into that list.
		/// </summary>
		private void UpdateSelectedSource(TreeListNode fNode, Guid devGuid)
		{
			TreeList treeList = this.ElementTree;
			treeList.Refresh();
			List<ElementTreeListNode> nodes = this.ElementTree.DataSource as List<ElementTreeListNode>;
			if (nodes == null)
			{
				return;
			}
			string text = null;
			List<Guid> list = null;
			// A null node or a negative Id resets the device, path and source to their defaults.
			if (fNode != null && fNode.Id >= 0)
			{
				ElementTreeListNode elementTreeListNode = nodes[fNode.Id];
				SourceInfo sourceInfo = elementTreeListNode.sourceInfo;
				// A node that carries SourceInfo is a source row. Focus moves to its parent, so
				// DeviceGuid and Path come from that node, while date, kind and format come from
				// the source. Any other node gets MinValue, AGREC and AUTO.
				if (sourceInfo != null)
				{
					fNode = fNode.ParentNode;
					elementTreeListNode = nodes[fNode.Id];
					this.SourceDate = sourceInfo.dateTime;
					this.SourceKind = sourceInfo.sourceType;
					this.BinFormat = sourceInfo.binFormatType;
				}
				else
				{
					this.SourceDate = DateTime.MinValue;
					this.SourceKind = SourceType.AGREC;
					this.BinFormat = BinFormatType.AUTO;
				}
				this.DeviceGuid = elementTreeListNode.GUID;
				this.CurrentSource = sourceInfo;
				this.Path = elementTreeListNode.path;
				// The group node is the focused node if it is a GROUP, otherwise its parent. With
				// grouping on, the group's path becomes the title, and child GUIDs are collected
				// only when that path is not empty. In the virtual-tree branch the GUIDs are
				// always collected and text stays null.
				if (this.GroupingItem.Checked)
				{
					TreeListNode treeListNode = null;
					if (elementTreeListNode.Type == GroupNodeType.GROUP)
					{
						treeListNode = fNode;
					}
					else if (fNode.ParentNode != null)
					{
						treeListNode = fNode.ParentNode;
					}
					if (treeListNode != null)
					{
						text = nodes[treeListNode.Id].path;
						if (!string.IsNullOrEmpty(text))
						{
							// The list is created only here, so it stays null when nothing is
							// collected. enumerableEquals treats null and an empty list as
							// different.
							this.CollectSelectedGuids(nodes, treeListNode.Nodes, list = new List<Guid>());
						}
					}
				}
				else if (this.CurrentVirtualTreeGuid != Guid.Empty)
				{
					TreeListNode treeListNode2 = null;
					if (elementTreeListNode.Type == GroupNodeType.GROUP)
					{
						treeListNode2 = fNode;
					}
					else if (fNode.ParentNode != null)
					{
						treeListNode2 = fNode.ParentNode;
					}
					if (treeListNode2 != null)
					{
						this.CollectSelectedGuids(nodes, treeListNode2.Nodes, list = new List<Guid>());
					}
				}
			}
			else
			{
				this.SourceDate = DateTime.MinValue;
				this.DeviceGuid = Guid.Empty;
				this.SourceKind = SourceType.AGREC;
				this.BinFormat = BinFormatType.AUTO;
				this.Path = null;
				this.CurrentSource = null;
			}
			// The device selector is told only when the title, the collected GUIDs, the
			// lock-versus-filter state or the virtual tree differ from what was cached. The caches
			// are then updated, so focusing the same group again sends nothing.
			if (this.DisplayTitle != text || (!this.enumerableEquals<Guid>(this.GuidHistory, list) || this.IsSelectionLocked != this.HasActiveFilter || this.CurrentGuid != this.CurrentVirtualTreeGuid))
			{
				this.IsSelectionLocked = this.HasActiveFilter;
				this.CurrentGuid = this.CurrentVirtualTreeGuid;
				this.Shell.DeviceSelector.InvalidSources(SourceChangeType.PathChanged, devGuid);
			}
			this.DisplayTitle = (this.GroupPath = text);
			this.GuidHistory = list;
			// SelectionChanged is raised on every call, even when nothing changed.
			if (this.SelectionChanged != null)
			{
				this.SelectionChanged(this.Shell, this.DeviceGuid);
			}
			// Element sources, the columns editor and the captions are refreshed on every call.
			this.InvalidateElementSources(devGuid, false);
			this.RefreshColumnsEditor();
			this.UpdateColumnCaptions();
			this.ColumnsEditForm.UpdateColumnsAndChecked();
		}

		private TreeListNode FindTreeNode(int focusedRowCount)
		{
			return null;
		}

		/// <summary>
		/// Compares two sequences and allows nulls. The same reference, including both being null,
		/// gives true; exactly one null gives false; otherwise the elements are compared in order.
		/// For example, [a,b] against [b,a] gives false.
		/// </summary>
		public bool enumerableEquals<T>(IEnumerable<T> e1, IEnumerable<T> e2)
		{
			if (e1 == e2)
			{
				return true;
			}
			if (e1 == null || e2 == null)
			{
				return false;
			}
			return e1.SequenceEqual(e2);
		}
	}
}
