/*
 * Part of the element selector panel, with three independent operations. One tells the device or
 * geofence selector that its sources changed, choosing the change kind from the active filter and
 * an "added" flag. One focuses the tree parent of an element found by ID in the bound node list.
 * One applies display settings to the toolbar items, columns and checkboxes, and the refresh timer
 * then follows the message column's visibility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using AutoGRAPHShell.Modules.ElementSelector;
using AGInterfaces;
using AG = AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : AG.ModuleControl
    {
        /// <summary>
        /// An active filter always reports a passes change and ignores f. Otherwise f true reports
        /// an addition and false a general change. Element types other than devices and geofences
        /// do nothing.
        /// </summary>
        private void InvalidateElementSources(Guid e, bool f = false)
        {
            if (elementType == ElementType.Devices)
            {
                if (IsFiltered)
                {
                    ((IAutoGRAPHShell)Shell).DeviceSelector.InvalidSources(SourceChangeType.PassesChanged, e);
                }
                else
                {
                    ((IAutoGRAPHShell)Shell).DeviceSelector.InvalidSources((!f ? SourceChangeType.DevicesChanged : SourceChangeType.DeviceAdded), e);
                }
                // Clearing the flag after notifying means the next call reports element changes
                // unless the filter is set again.
                IsFiltered = false;
                return;
            }
            if (elementType == ElementType.Geofences)
            {
                if (IsFiltered)
                {
                    Shell.GeofenceSelector.InvalidSources(SourceChangeType.GeofencePassesChanged, e);
                }
                else
                {
                    Shell.GeofenceSelector.InvalidSources((!f ? SourceChangeType.GeofencesChanged : SourceChangeType.GeofenceAdded), e);
                }
                IsFiltered = false;
            }
        }

        /// <summary>
        /// Stops silently at the first missing link: an empty ID, a tree not bound to a node list,
        /// no matching entry, no tree node, or a root node with no parent.
        /// </summary>
        internal void FocusParentOfElement(Guid e)
        {
            Guid guid = e;
            bool flag = guid == Guid.Empty;
            if (flag)
            {
                return;
            }
            List<ElementTreeListNode> dataSource = ElementTree.DataSource as List<ElementTreeListNode>;
            bool flag2 = dataSource == null;
            if (flag2)
            {
                return;
            }
            // The ID must be present in the bound list before the tree is searched by the same
            // key.
            ElementTreeListNode elementTreeListNode = dataSource.FirstOrDefault((ElementTreeListNode node) => node.ID == guid);
            bool flag3 = elementTreeListNode == null;
            if (flag3)
            {
                return;
            }
            TreeListNode treeListNode =  ElementTree.FindNodeByKeyID(elementTreeListNode.ID);
            bool flag4 = treeListNode == null;
            if (flag4)
            {
                return;
            }
            treeListNode = treeListNode.ParentNode;
            bool flag5 = treeListNode == null;
            if (flag5)
            {
                return;
            }
            // The focus is not reassigned when the parent is already focused.
            bool flag6 = ElementTree.FocusedNode == treeListNode;
            if (flag6)
            {
                return;
            }
            ElementTree.FocusedNode = treeListNode;
        }

		/// <summary>
		/// Device settings supply each flag. Any other settings object, or null, hides data
		/// sources, serial number, message and receiving, and sets IncludeHidden to true.
		/// </summary>
		internal void ApplySettings(ModIndSettings e)
		{
			bool hideDataSources;
			bool hideSerialNo;
			bool hideMessage;
			bool hideReceiving;
			ModDevIndSettings modDevIndSettings = e as ModDevIndSettings;
			if (modDevIndSettings != null)
			{
				hideDataSources = modDevIndSettings.hideDataSources;
				hideSerialNo = modDevIndSettings.hideSerialNo;
				hideMessage = modDevIndSettings.hideMessage;
				hideReceiving = modDevIndSettings.hideReceiving;
				IsRefreshing = modDevIndSettings.coloringRows;
				IncludeHidden = modDevIndSettings.disableFilesView;
			}
			else
			{
				bool flag = true;
				IncludeHidden = flag;
				hideDataSources = flag;
				hideMessage = flag;
				hideReceiving = flag;
				hideSerialNo = flag;
				IsRefreshing = false;
			}
			// With null settings, column and toolbar visibility keep their previous state.
			bool flag3 = e != null;
			if (flag3)
			{
				DevExpress.XtraBars.BarStaticItem barStaticItem = StatusLabelItem;
				DevExpress.XtraBars.BarSubItem barSubItem = ssl;
				DevExpress.XtraBars.BarCheckItem barCheckItem = ShowGroupsItem;
				DevExpress.XtraBars.BarCheckItem barCheckItem2 = ShowSourcesItem;
				DevExpress.XtraBars.BarItemVisibility visibility;
				// All four toolbar items share one visibility and show only when neither flag is
				// set. For example, non-device settings set both flags to true, so the items are
				// hidden.
				if (!hideDataSources && !IncludeHidden)
				{
					visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				}
				else
				{
					visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				}
				barStaticItem.Visibility =(barSubItem.Visibility =(barCheckItem.Visibility =(barCheckItem2.Visibility = visibility)));
				numberColumn.Visible = !e.hideNumber;
				IdentifierColumn.Visible = !e.hideIdentificator;
				IdColumn.Visible = !hideSerialNo;
				ReceivingColumn.Visible = !hideReceiving;
				MessageColumn.Visible = !hideMessage;
				CountColumn.Visible = !e.hideSquare;
				PerimeterColumn.Visible = !e.hidePerimeter;
				ElementTree.OptionsView.ShowCheckBoxes = !e.hideCheckBoxes;
			}
			// The timer runs only while the message column is visible. With null settings this
			// follows the column's earlier visibility.
			RefreshTimer.Enabled = MessageColumn.Visible;
		}
    }
}
