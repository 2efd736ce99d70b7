/*
 * Saves and restores the element selector panel's state, and reacts to changes of the focused tree
 * node. SettingsChanged writes column widths, alignments, sort, the check states of the toolbar
 * items, form geometry and the source fields into a ViewSettings and/or ViewDevSettings object.
 * SelfSettingsNeeded first creates the three helper forms, then reads the same objects back,
 * rebuilds the columns and reapplies sort by column index. When the focused node changes, process
 * derives the selected element, its source info and an optional group with its checked child
 * guids. It asks the device selector to invalidate sources only when the group path, the child
 * guid list, the filter state or the pending tree guid differs from the last call.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI;
using SourceType = AGInterfaces.SourceType;
using View = AutoGRAPHShell.Modules.ElementSelector.View;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// The event may carry a ViewSettings, a ViewDevSettings or neither; each as-cast block
        /// handles one type and skips the other, so an unrelated settings object changes nothing
        /// here.
        /// </summary>
        private void panelControl1_SettingsChanged(object sender, ControlSettingsEventArgs e)
        {
            ViewSettings view_settings = e.SettingsObject as ViewSettings;
            if (view_settings != null)
            {
                // The as-cast yields null when EditValue is not a string, so findText becomes null
                // instead of throwing.
                view_settings.findText = SearchItem.EditValue as string;

                view_settings.activeFilter = ShowCheckBoxesItem.Checked;

                view_settings.nameColumnWidth = CaptionColumn.Width;

                view_settings.numberColumnWidth = numberColumn.Width;

                view_settings.identifierColumnWidth = ElementColumn.Width;

                view_settings.squareColumnWidth = StartColumn.Width;

                view_settings.perimeterColumnWidth = EndColumn.Width;

                // Each HorzAlignment is stored as HAlignment by an integer cast, and
                // SelfSettingsNeeded casts it back, so a value round-trips only while both enums
                // share the same underlying numbers.
                view_settings.nameColumnAlignment = (HAlignment)CaptionColumn.AppearanceCell.TextOptions.HAlignment;

                view_settings.numberColumnAlignment = (HAlignment)numberColumn.AppearanceCell.TextOptions.HAlignment;

                view_settings.serialNoColumnAlignment = (HAlignment)serialNoColumn.AppearanceCell.TextOptions.HAlignment;

                view_settings.receivingColumnAlignment = (HAlignment)ProgressColumn.AppearanceCell.TextOptions.HAlignment;

                view_settings.messageColumnAlignment = (HAlignment)DateColumn.AppearanceCell.TextOptions.HAlignment;

                view_settings.identifierColumnAlignment = (HAlignment)ElementColumn.AppearanceCell.TextOptions.HAlignment;

                view_settings.squareColumnAlignment = (HAlignment)StartColumn.AppearanceCell.TextOptions.HAlignment;

                view_settings.perimeterColumnAlignment = (HAlignment)EndColumn.AppearanceCell.TextOptions.HAlignment;

                // Both arrays are built in treeList.Columns order, so entry i describes column i;
                // restore applies them by the same index after RebuildColumns, which matches only
                // if the column order is the same then.
                view_settings.columnSortOrders = treeList.Columns.Select(column => (int)column.SortOrder).ToArray();
                view_settings.columnSortIndexes = treeList.Columns.Select(column => column.SortIndex).ToArray();

                view_settings.guid = elementGuid;

                // Wrapping the ids in a SortedSet drops duplicates; on restore this set seeds
                // ExpandedGuids.
                view_settings.checkedGuids = new SortedSet<Guid>(GetSortedElementIds(false));

                view_settings.showTotalRow = AutoRefreshItem.Checked;

                // ColumnsEditForm keeps both location and size, while the other two forms keep
                // only their size.
                view_settings.columnsEditFormLeft = ColumnsEditForm.Left;
                view_settings.columnsEditFormTop = ColumnsEditForm.Top;
                view_settings.columnsEditFormWidth = ColumnsEditForm.Width;
                view_settings.columnsEditFormHeight = ColumnsEditForm.Height;

                view_settings.groupEditFormWidth = GroupListEditor.Width;
                view_settings.groupEditFormHeight = GroupListEditor.Height;

                view_settings.virtualTreesEditFormWidth = VirtualTreeForm.Width;
                view_settings.virtualTreesEditFormHeight = VirtualTreeForm.Height;

                view_settings.currentVirtualTreeGuid = CurrentGuid;
            }

            ViewDevSettings element_selector_dev_settings = e.SettingsObject as ViewDevSettings;
            if (element_selector_dev_settings != null)
            {
                // If neither view item is checked, the view value already in the settings object
                // is left unchanged.
                if (ShowAllItem.Checked)
                {
                    element_selector_dev_settings.view = View.Table;
                }
                else
                if (ShowSelectedItem.Checked)
                {
                    element_selector_dev_settings.view = View.Dir;
                }

                element_selector_dev_settings.grouping = FilterItem.Checked ? Grouping.By : Grouping.No;

                element_selector_dev_settings.path = SourcePath;
                element_selector_dev_settings.groupPath = SourceName;
                element_selector_dev_settings.lastGroupingGuid = SelectedRootGuid;

                element_selector_dev_settings.sourceType = SourceKind;
                element_selector_dev_settings.dateTime = LastUpdated;

                element_selector_dev_settings.binFormatType = BinFormat;
            }

            // Clearing Owner after saving detaches the three forms from the main window;
            // SelfSettingsNeeded creates new forms and sets Owner again.
            ColumnsEditForm.Owner = null;
            GroupListEditor.Owner = null;
            VirtualTreeForm.Owner = null;
        }

        /// <summary>
        /// Rebuilds the panel from stored settings; the three helper forms are created before any
        /// settings check, so they exist even when the event carries neither settings type, and
        /// process relies on ColumnsEditForm existing.
        /// </summary>
        private void panelControl1_SelfSettingsNeeded(object sender, ControlSettingsEventArgs e)
        {
            ColumnsEditForm = new ESColumnsEditForm() { autoGraphShell = e.ShellProvider };

            e.ShellProvider.TranslateForm(ColumnsEditForm);

            ESColumnsEditForm columns_form = ColumnsEditForm;
            MainForm tc = AppState.MainWindow;
            columns_form.Owner = tc;

            GroupListEditor = new GroupListEditorControl() { HostShell = e.ShellProvider };

            e.ShellProvider.TranslateForm(GroupListEditor);

            GroupListEditor.Owner = AppState.MainWindow;

            // Unlike the other two forms, this one is built from ElementKind and AutoGraphShell
            // rather than from the event's shell provider.
            VirtualTreeForm = new VirtualTreeEditForm(ElementKind, AutoGraphShell);

            e.ShellProvider.TranslateForm(VirtualTreeForm);

            VirtualTreeForm.Owner = AppState.MainWindow;

            ViewSettings view_settings = e.SettingsObject as ViewSettings;
            if (view_settings != null)
            {
                SearchItem.EditValue = view_settings.findText;

                ShowCheckBoxesItem.Checked = view_settings.activeFilter;

                CurrentGuid = view_settings.currentVirtualTreeGuid;

                // A stored width of zero or less is treated as "not saved", so the designer width
                // stays.
                if (view_settings.nameColumnWidth > 0)
                {
                    CaptionColumn.Width = view_settings.nameColumnWidth;
                }

                if (view_settings.numberColumnWidth > 0)
                {
                    numberColumn.Width = view_settings.numberColumnWidth;
                }

                if (view_settings.identifierColumnWidth > 0)
                {
                    ElementColumn.Width = view_settings.identifierColumnWidth;
                }

                if (view_settings.squareColumnWidth > 0)
                {
                    StartColumn.Width = view_settings.squareColumnWidth;
                }

                if (view_settings.perimeterColumnWidth > 0)
                {
                    EndColumn.Width = view_settings.perimeterColumnWidth;
                }

                // HAlignment.None works as the "not saved" marker, leaving the column's current
                // alignment in place.
                if (view_settings.nameColumnAlignment != HAlignment.None)
                {
                    CaptionColumn.AppearanceCell.TextOptions.HAlignment = (HorzAlignment)view_settings.nameColumnAlignment;
                }

                if (view_settings.numberColumnAlignment != HAlignment.None)
                {
                    numberColumn.AppearanceCell.TextOptions.HAlignment = (HorzAlignment)view_settings.numberColumnAlignment;
                }

                if (view_settings.serialNoColumnAlignment != HAlignment.None)
                {
                    serialNoColumn.AppearanceCell.TextOptions.HAlignment = (HorzAlignment)view_settings.serialNoColumnAlignment;
                }

                if (view_settings.receivingColumnAlignment != HAlignment.None)
                {
                    ProgressColumn.AppearanceCell.TextOptions.HAlignment = (HorzAlignment)view_settings.receivingColumnAlignment;
                }

                if (view_settings.messageColumnAlignment != HAlignment.None)
                {
                    DateColumn.AppearanceCell.TextOptions.HAlignment = (HorzAlignment)view_settings.messageColumnAlignment;
                }

                if (view_settings.identifierColumnAlignment != HAlignment.None)
                {
                    ElementColumn.AppearanceCell.TextOptions.HAlignment = (HorzAlignment)view_settings.identifierColumnAlignment;
                }

                if (view_settings.squareColumnAlignment != HAlignment.None)
                {
                    StartColumn.AppearanceCell.TextOptions.HAlignment = (HorzAlignment)view_settings.squareColumnAlignment;
                }

                if (view_settings.perimeterColumnAlignment != HAlignment.None)
                {
                    EndColumn.AppearanceCell.TextOptions.HAlignment = (HorzAlignment)view_settings.perimeterColumnAlignment;
                }

                // The chained assignment gives all three guid fields the restored value;
                // ExpandedGuids and SecondaryExpandedGuids receive the same HashSet instance, so a
                // change made through one is seen through the other. A null checkedGuids gives an
                // empty set.
                TertiaryGuid = SecondaryGuid = elementGuid = view_settings.guid;
                ExpandedGuids = SecondaryExpandedGuids = view_settings.checkedGuids != null ? new HashSet<Guid>(view_settings.checkedGuids) : new HashSet<Guid>();

                // PerformClick raises the item's click handling rather than only flipping Checked;
                // it runs only when the states differ, so the item is toggled at most once.
                if (view_settings.showTotalRow != AutoRefreshItem.Checked)
                {
                    AutoRefreshItem.PerformClick();
                }

                // A nonzero width is taken as proof that geometry was saved; only then are the
                // values applied and the form flagged through Tag.
                if (view_settings.columnsEditFormWidth != 0)
                {
                    ColumnsEditForm.Left = view_settings.columnsEditFormLeft;
                    ColumnsEditForm.Top = view_settings.columnsEditFormTop;
                    ColumnsEditForm.Width = view_settings.columnsEditFormWidth;
                    ColumnsEditForm.Height = view_settings.columnsEditFormHeight;
                    ColumnsEditForm.Tag = true;
                }
                if (view_settings.groupEditFormWidth != 0)
                {
                    GroupListEditor.Width = view_settings.groupEditFormWidth;
                    GroupListEditor.Height = view_settings.groupEditFormHeight;
                    GroupListEditor.Tag = true;
                }
                if (view_settings.virtualTreesEditFormWidth != 0)
                {
                    VirtualTreeForm.Width = view_settings.virtualTreesEditFormWidth;
                    VirtualTreeForm.Height = view_settings.virtualTreesEditFormHeight;
                    VirtualTreeForm.Tag = true;
                }
            }

            // Each form's bounds pass through getCorrectedBounds with the Location flag and the
            // bounds of the screen holding this panel.
            ColumnsEditForm.Bounds = ColumnsEditForm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));

            GroupListEditor.Bounds = GroupListEditor.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));

            VirtualTreeForm.Bounds = VirtualTreeForm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));

            // Columns are rebuilt from AllColumnInfos before sort is restored, because the sort
            // loops index treeList.Columns directly.
            StatusColumns = new List<AGStatusColumnInfo>(AllColumnInfos);

            RebuildColumns();

            if (view_settings != null)
            {
                if (view_settings.columnSortOrders != null)
                {
                    // The loop stops at the shorter length: with 10 stored entries and 8 columns
                    // only the first 8 are applied, and with fewer entries the remaining columns
                    // keep their current sort.
                    for (int i = 0, e1 = Math.Min(view_settings.columnSortOrders.Length, treeList.Columns.Count); i < e1; i++)
                    {
                        treeList.Columns[i].SortOrder = (SortOrder)view_settings.columnSortOrders[i];
                    }
                }
                if (view_settings.columnSortIndexes != null)
                {
                    for (int i = 0, e1 = Math.Min(view_settings.columnSortIndexes.Length, treeList.Columns.Count); i < e1; i++)
                    {
                        treeList.Columns[i].SortIndex = view_settings.columnSortIndexes[i];
                    }
                }
            }

            ViewDevSettings element_selector_dev_settings = e.SettingsObject as ViewDevSettings;
            if (element_selector_dev_settings != null)
            {
                View view = element_selector_dev_settings.view;
                // Any other View value clicks neither item, leaving the current view mode.
                switch (view)
                {
                    case View.Table:
                        ShowAllItem.PerformClick();
                        break;

                    case View.Dir:
                        ShowSelectedItem.PerformClick();
                        break;
                }

                FilterItem.Checked = element_selector_dev_settings.grouping == Grouping.By;

                // Assignment runs right to left, so all three names get groupPath; the path, date,
                // kind and format fields below are set the same way.
                TertiarySourceName
                    = SecondarySourceName
                    = SourceName
                    = element_selector_dev_settings.groupPath;

                TertiarySourcePath
                    = SecondarySourcePath
                    = SourcePath
                    = element_selector_dev_settings.path;

                SelectedRootGuid = element_selector_dev_settings.lastGroupingGuid;

                TertiaryLastUpdated
                    = SecondaryLastUpdated
                    = LastUpdated
                    = element_selector_dev_settings.dateTime;

                TertiarySourceKind
                    = SecondarySourceKind
                    = SourceKind
                    = element_selector_dev_settings.sourceType;

                TertiaryBinFormat
                    = SecondaryBinFormat
                    = BinFormat
                    = element_selector_dev_settings.binFormatType;
            }

            UpdateDisabledTextColor(treeList.LookAndFeel);

            // Virtual trees come from the module-wide settings, taken as the first entry returned
            // for SettingsType.Modules, not from the per-view settings.
            ModComSettings settings = (ModComSettings)AutoGraphShell.GetMySettings(SettingsType.Modules, ElementType.DLLModule)[0];
            VirtualTrees = settings.VirtualTrees;

            // The list combo is refreshed before the current-tree combo, which uses the
            // CurrentGuid restored above.
            RefreshListVirtualTreeComboBox();

            RefreshCurrentVirtualTreeComboBox();
        }

        private void panelControl1_MainSelectedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // RefreshInterval is reset to zero before the new focus is processed; the shell's own
            // Guid is passed as the root device guid.
            RefreshInterval = 0;

            process(e.Node, AutoGraphShell.Guid);
        }

        /// <summary>
        /// Derives the selected element and group from the focused node, updates the shared
        /// selection fields, and signals source invalidation and column refreshes.
        /// </summary>
        private void process(DevExpress.XtraTreeList.Nodes.TreeListNode node, Guid rootDeviceGuid)
        {
            TreeList tree = treeList;
            tree.Refresh();

            // node.Id is used as an index into this list, so the method only works when the data
            // source is a List<ElementTreeListNode>; otherwise it returns with no state changed.
            List<ElementTreeListNode> t = treeList.DataSource as List<ElementTreeListNode>;
            if (t == null)
            {
                return;
            }

            string groupPath = null;

            List<Guid> groupGuids = null;

            // A null node or a negative Id goes to the else branch, which clears the selection
            // fields.
            if (node != null && node.Id >= 0)
            {
                ElementTreeListNode tnd = t[node.Id];
                SourceInfo si = tnd.sourceInfo;
                // A node with sourceInfo is a source entry below an element: the element guid and
                // path are taken from its parent, while date, source type and format come from the
                // source entry.
                if (si != null)
                {
                    node = node.ParentNode;
                    tnd = t[node.Id];

                    LastUpdated = si.dateTime;
                    SourceKind = si.sourceType;
                    BinFormat = si.binFormatType;
                }
                else
                {
                    LastUpdated = DateTime.MinValue;
                    SourceKind = SourceType.None;
                    BinFormat = BinFormatType.Auto;
                }

                elementGuid = tnd.GUID;
                SourcePath = tnd.path;
                // CurrentSourceInfo is null when the focused node carries no source info.
                CurrentSourceInfo = si;

                // With grouping on, the group is the node itself when it is a GROUP node,
                // otherwise its parent; e.g. an element under group G gives groupPath = G's path,
                // and child guids are collected only when that path is non-empty.
                if (FilterItem.Checked)
                {
                    TreeListNode groupNode = null;
                    if (tnd.Type == GroupNodeType.GROUP)
                    {
                        groupNode = node;
                    }
                    else
                        if (node.ParentNode != null)
                    {
                        groupNode = node.ParentNode;
                    }

                    if (groupNode != null)
                    {
                        groupPath = t[groupNode.Id].path;

                        if (!string.IsNullOrEmpty(groupPath))
                        {
                            CollectCheckedGuids(t, groupNode.Nodes, groupGuids = new List<Guid>());
                        }
                    }
                }
                else
                {
                    // With grouping off, groupPath stays null, and child guids are collected only
                    // when a virtual tree is current (CurrentGuid not empty).
                    if (CurrentGuid != Guid.Empty)
                    {
                        TreeListNode groupNode = null;
                        if (tnd.Type == GroupNodeType.GROUP)
                        {
                            groupNode = node;
                        }
                        else
                        if (node.ParentNode != null)
                        {
                            groupNode = node.ParentNode;
                        }

                        if (groupNode != null)
                        {
                            CollectCheckedGuids(t, groupNode.Nodes, groupGuids = new List<Guid>());
                        }
                    }
                }
            }
            else
            {
                LastUpdated = DateTime.MinValue;

                SourceKind = SourceType.None;
                CurrentSourceInfo = null;
                elementGuid = Guid.Empty;
                SourcePath = null;

                BinFormat = BinFormatType.Auto;
            }


            // Invalidation fires only on a real change; the string comparison is by value, and
            // enumerableEquals treats two null lists as equal, so refocusing within the same
            // ungrouped state does not re-invalidate.
            if (ActiveText != groupPath ||
                    !(enumerableEquals(ChildGuids, groupGuids) && IsFiltering == IsFilterActive && PendingGuid == CurrentGuid)
            )
            {
                IsFiltering = IsFilterActive;
                PendingGuid = CurrentGuid;

                AutoGraphShell.DeviceSelector.InvalidSources(SourceChangeType.DevView, rootDeviceGuid);
            }

            // These are stored after the comparison so the next call compares against this call's
            // result.
            ActiveText = SourceName = groupPath;
            ChildGuids = groupGuids;

            if (ShellCallback != null)
            {
                // The callback receives Guid.Empty when nothing is selected.
                ShellCallback(AutoGraphShell, elementGuid);
            }

            // This call and the column refreshes below run on every pass, whatever the earlier
            // comparison decided.
            InvalidateSources(rootDeviceGuid, false);

            UpdateEditFormColumns();

            RefreshColumnAppearance();

            // ColumnsEditForm is created in SelfSettingsNeeded, which has to run before any node
            // change reaches this line.
            ColumnsEditForm.UpdateColumnsAndChecked();
        }

        private DevExpress.XtraTreeList.Nodes.TreeListNode findOneCheckedChildNode(int id)
        {
            return null;
        }

        /// <summary>
        /// Returns true for the same reference, both null included, and false when only one is
        /// null; otherwise it compares element by element in order with the default comparer, so
        /// [a, b] and [b, a] are unequal.
        /// </summary>
        public bool enumerableEquals<T>(IEnumerable<T> e1, IEnumerable<T> e2)
        {
            if (ReferenceEquals(e1, e2))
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
