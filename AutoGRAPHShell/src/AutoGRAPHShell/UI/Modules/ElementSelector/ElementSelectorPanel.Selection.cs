/*
 * Keeps the element tree in step with the shell for device or geofence lists, depending on
 * ElementKind. It tells the matching shell selector which sources changed, moves tree focus to an
 * element or its parent by id, and maps indicator settings onto column and menu visibility. These
 * methods share the tree's data source, read as a List of ElementTreeListNode, and the IsLoading
 * flag.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell;
using AutoGRAPHShell.Modules.ElementSelector;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.ElementSelector {
    public partial class ElementSelectorPanel : ModuleControl {
        /// <summary>
        /// The first call while IsLoading is set reports a loaded-list change and clears the flag,
        /// so every later call reports a checked item or checked group instead. Any ElementKind
        /// other than Device or GeoFence sends nothing.
        /// </summary>
        private void InvalidateSources(Guid id, bool isGroup = false) {
            if (this.ElementKind == ElementType.Device) {
                if (this.IsLoading) {
                    this.AutoGraphShell.DeviceSelector.InvalidSources(SourceChangeType.LoadedDevices, id);
                    this.IsLoading = false;
                } else
                    this.AutoGraphShell.DeviceSelector.InvalidSources((!isGroup) ? SourceChangeType.CheckedDevice : SourceChangeType.CheckedGroup, id);
            } else if (this.ElementKind == ElementType.GeoFence) {
                if (this.IsLoading) {
                    this.AutoGraphShell.GeofenceSelector.InvalidSources(SourceChangeType.LoadedGeofences, id);
                    this.IsLoading = false;
                } else
                    this.AutoGraphShell.GeofenceSelector.InvalidSources((!isGroup) ? SourceChangeType.CheckedGeofence : SourceChangeType.CheckedGeofenceGroup, id);
            }
        }

		/// <summary>
		/// Returns true only when a tree node was focused. It returns false for an empty id, a data
		/// source that is not an ElementTreeListNode list, no matching entry, or no tree node with
		/// that key.
		/// </summary>
		internal bool SelectElement(Guid id, SourceType sourceType = SourceType.None) {
            Guid recordId = id;
            if (recordId == Guid.Empty)
                return false;
            List<ElementTreeListNode> nodes = this.treeList.DataSource as List<ElementTreeListNode>;
            if (nodes != null) {
                // An entry matches when its SourceType equals sourceType and any of its property
                // values equals the id, so the id may sit in any property, not only GUID.
                ElementTreeListNode elementTreeListNode = (from r in nodes
                                                           where r.SourceType == sourceType && r.GetProperties().Any((KeyValuePair<string, object> p) => p.Value != null && p.Value.Equals(recordId))
                                                           select r).FirstOrDefault<ElementTreeListNode>();
                if (elementTreeListNode != null) {
                    TreeListNode treeListNode = this.treeList.FindNodeByKeyID(elementTreeListNode.ID);
                    if (treeListNode != null) {
                        // For a device group searched with SourceType.None, it switches
                        // ShowSelectedItem on and expands the group. It then looks for a direct
                        // child whose first column shows the id as text, and stays on the group
                        // node if no child matches.
                        if (this.ElementKind == ElementType.Device && sourceType == SourceType.None && elementTreeListNode.Type == GroupNodeType.Group) {
                            if (!this.ShowSelectedItem.Checked)
                                this.ShowSelectedItem.PerformClick();
                            if (!treeListNode.Expanded)
                                treeListNode.ExpandAll();
                            TreeListNode treeListNode2 = treeListNode.Nodes.FirstOrDefault((TreeListNode n) => n.GetDisplayText(0) == recordId.ToString());
                            if (treeListNode2 == null) {
                                treeListNode2 = treeListNode;
                            }
                            treeListNode = treeListNode2;
                        }
                        // Still returns true when the node was already focused.
                        if (this.treeList.FocusedNode != treeListNode)
                            this.treeList.FocusedNode = treeListNode;
                        return true;
                    }
                }
            }
            return false;
        }

		/// <summary>
		/// Matches on GUID alone and ignores SourceType. Nothing happens for an empty id, no match,
		/// or a node at root level with no parent.
		/// </summary>
		internal void FocusParentElement(Guid id) {
            Guid recordId = id;
			bool isEmpty = recordId == Guid.Empty;
            if (!isEmpty) {
                List<ElementTreeListNode> nodes = this.treeList.DataSource as List<ElementTreeListNode>;
                if (nodes != null) {
                    // Finds the first list entry of the device with the given id.
                    ElementTreeListNode elementTreeListNode = (from r in nodes
                                                               where r.GUID == recordId
                                                               select r).FirstOrDefault<ElementTreeListNode>();
                    if (elementTreeListNode != null) {
                        TreeListNode treeListNode = this.treeList.FindNodeByKeyID(elementTreeListNode.ID);
                        if (treeListNode != null) {
                            treeListNode = treeListNode.ParentNode;
                            if (treeListNode != null) {
                                if (this.treeList.FocusedNode != treeListNode)
                                    this.treeList.FocusedNode = treeListNode;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Settings that are not ModDevIndSettings, null included, hide serial number, receiving,
        /// message and data sources and set IsBusy. Column changes are applied only when the
        /// settings are not null.
        /// </summary>
        internal void ApplyIndicatorSettings(ModIndSettings modIndSettings) {
            ModDevIndSettings modDevIndSettings = modIndSettings as ModDevIndSettings;
            bool hideDataSources;
            bool hideMessage;
            bool hideReceiving;
            bool hideSerialNo;
            if (modDevIndSettings != null) {
                hideSerialNo = modDevIndSettings.hideSerialNo;
                hideReceiving = modDevIndSettings.hideReceiving;
                hideMessage = modDevIndSettings.hideMessage;
                hideDataSources = modDevIndSettings.hideDataSources;
				this.IsBusy = modDevIndSettings.disableFilesView;
                this.IsSorted = modDevIndSettings.coloringRows;
            } else {
				this.IsBusy = hideDataSources = hideMessage = hideReceiving = hideSerialNo = true;
                this.IsSorted = false;
            }
            if (modIndSettings != null) {
                // The four bar items show only when data sources are not hidden and IsBusy is
                // false. For example, disableFilesView set to true hides them even when
                // hideDataSources is false.
                this.StatusItem.Visibility = this.CaptionMenu.Visibility = (this.ShowAllItem.Visibility = (this.ShowSelectedItem.Visibility = ((!hideDataSources && !this.IsBusy) ? BarItemVisibility.Always : BarItemVisibility.Never)));
                this.numberColumn.Visible = !modIndSettings.hideNumber;
                this.ElementColumn.Visible = !modIndSettings.hideIdentificator;
                this.serialNoColumn.Visible = !hideSerialNo;
                this.ProgressColumn.Visible = !hideReceiving;
                this.DateColumn.Visible = !hideMessage;
                this.StartColumn.Visible = !modIndSettings.hideSquare;
                this.EndColumn.Visible = !modIndSettings.hidePerimeter;
                this.treeList.OptionsView.ShowCheckBoxes = !modIndSettings.hideCheckBoxes;
            }
            // The refresh timer runs only while the date column is visible. With null settings the
            // columns keep their current state, so the timer follows that state.
            this.RefreshTimer.Enabled = this.DateColumn.Visible;
        }
    }
}
