using System;
using System.Collections.Generic;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ElementSelector;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    // Members the panel's designer part (ElementSelectorPanel.Controls.cs) names and the other parts don't hold.
    public partial class ElementSelectorPanel
    {
        private BarButtonItem OpenFolderItem;

        /// <summary>The module whose panel this is (set by the module that makes it).</summary>
        internal AGInterfaces.UI.IAutoGRAPHModule OwnerModule;

        /// <summary>Shows the current virtual tree (none: the real tree) in the trees box.</summary>
        internal void RefreshCurrentVirtualTreeComboBox()
        {
            LookUpItem.EditValue = VirtualTrees != null && VirtualTrees.Exists(t => t.Guid == CurrentGuid) ? CurrentGuid : null;
        }

        /// <summary>The Configure item opens the columns editor, as the columns item does.</summary>
        private void OnConfigureItemClick(object sender, ItemClickEventArgs e)
        {
            OnColumnsEditItemClick(sender, e);
        }

        private void OnExpandCollapseItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item == ExpandAllItem)
                treeList.ExpandAll();
            else
                treeList.CollapseAll();
        }

        /// <summary>Deletes the focused status column.</summary>
        private void OnDeleteItemClick(object sender, ItemClickEventArgs e)
        {
            if (treeList.FocusedColumn?.Tag is AGStatusColumnInfo info && StatusColumns != null && StatusColumns.Remove(info))
                RebuildColumns();
        }

        /// <summary>Requests the data of the focused group or device, as the module's connect button does.</summary>
        private void OnAddItemClick(object sender, ItemClickEventArgs e)
        {
            if (OwnerModule is DeviceSelector module && module.MainButton != null)
                RequestElementData(module.MainButton, new AGBarEventArgs(AutoGraphShell, module));
        }

        /// <summary>A status column shows the element's online value of its parameter.</summary>
        private void OnCustomUnboundColumnData(object sender, TreeListCustomColumnDataEventArgs e)
        {
            if (!e.IsGetData || !(e.Column?.Tag is AGStatusColumnInfo info) || !(e.Row is ElementTreeListNode node))
                return;
            SortedDictionary<string, object> finalParams = node.onlineInfo?.finalParams;
            string parameter = string.IsNullOrEmpty(info.alias) ? info.name : "{" + info.alias + "}";
            if (finalParams != null && parameter != null && finalParams.TryGetValue(parameter + ";" + info.addValueType, out object value))
                e.Value = value;
        }

        /// <summary>A row with a hue of its own is drawn on it.</summary>
        private void OnCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (!(treeList.DataSource is List<ElementTreeListNode> nodes) || e.Node == null || e.Node.Id < 0 || e.Node.Id >= nodes.Count)
                return;
            var hue = nodes[e.Node.Id].hue;
            if (hue != ColorExtenders.noHue && !hue.IsEmpty && e.Appearance != null)
                e.Appearance.BackColor = hue;
        }

        /// <summary>The tool tip of a row is the element's path.</summary>
        private void OnGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != treeList || !(treeList.DataSource is List<ElementTreeListNode> nodes))
                return;
            TreeListHitInfo hit = treeList.CalcHitInfo(e.ControlMousePosition);
            if (hit?.Node == null || hit.Node.Id < 0 || hit.Node.Id >= nodes.Count)
                return;
            string path = nodes[hit.Node.Id].path;
            if (!string.IsNullOrEmpty(path))
                e.Info = new ToolTipControlInfo(hit.Node, path);
        }
    }
}
