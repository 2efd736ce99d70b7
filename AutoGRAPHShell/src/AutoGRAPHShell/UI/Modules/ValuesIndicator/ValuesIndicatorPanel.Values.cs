using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.ValuesIndicator
{
    using IAutoGRAPHShell = AGInterfaces.IAutoGRAPHShell;

    // The panel's handlers that this copy calls and does not hold. OnPanelLoad and OnFavoriteCheckEditChanged are the other
    // copy's (030) load and favourite-check handlers under this copy's names; UpdateNodeValues and OnCustomDrawNodeCell
    // are in neither copy and are written from their callers.
    public partial class ValuesIndicatorPanel
    {
        private void OnPanelLoad(object sender, EventArgs e)
        {
            SourceType[] values = (SourceType[])Enum.GetValues(typeof(SourceType));
            LookUpEditItem[] items = new LookUpEditItem[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                items[i] = new LookUpEditItem(values[i], i == 0 ? this.str_Auto : values[i].ToString());
            }

            this.sourceTypeLookUpEdit.DataSource = items;
            this.sourceTypeLookUpEdit.DropDownRows = items.Length;
            this.ReloadSourceData(this.shell, SourceChangeType.SettingsChanged_OnlyThisPanel);
            this.Load -= this.OnPanelLoad;
        }

        private void OnFavoriteCheckEditChanged(object sender, EventArgs e)
        {
            CheckEdit checkEdit = (CheckEdit)sender;
            TreeList tree = (TreeList)checkEdit.Parent;
            IndicatorTreeListNode node = (IndicatorTreeListNode)tree.GetDataRecordByNode(tree.FocusedNode);
            if (string.IsNullOrWhiteSpace(node.name))
            {
                return;
            }

            if (checkEdit.Checked)
            {
                this.favorites.Add(node.name);
            }
            else
            {
                this.favorites.Remove(node.name);
                this.flowGroup.BeginUpdate();
                LayoutControlItem item = (LayoutControlItem)this.flowGroup.Items.FindByName(node.name);
                if (item != null)
                {
                    item.Control.Dispose();
                }
                this.flowGroup.EndUpdate();
            }
            tree.PostEditor();
        }

        /// <summary>
        /// Gives the rows the values handed: a parameter under the stage row takes the stage's values (anyParams, anyStatuses),
        /// the other parameters the current ones (by the row's name); the source rows tell the database, kind and file the
        /// values come from. A favourite parameter's value also goes to its editor in the flow panel.
        /// </summary>
        private void UpdateNodeValues(IAutoGRAPHShell shell, List<IndicatorTreeListNode> nodes,
            SortedDictionary<string, object> currentParams, IDictionary currentStatuses,
            SortedDictionary<string, object> stageParams, IDictionary stageStatuses, SourceInfo sourceInfo)
        {
            bool stage = false;
            for (int i = 0; i < this.valueNodeCount && i < nodes.Count; i++)
            {
                IndicatorTreeListNode node = nodes[i];
                if (node.ParentID == 0)
                {
                    stage = node.Description == this.str_StageFromToZeroPoint;
                    continue;
                }
                if (node.isGroup || string.IsNullOrWhiteSpace(node.name))
                {
                    continue;
                }

                SortedDictionary<string, object> prms = stage ? stageParams : currentParams;
                IDictionary statuses = stage ? stageStatuses : currentStatuses; // the online info's statuses or the viewer's (the UI kind)
                // the node is named "parameter/kind", the trips selector keys its values "parameter.kind"
                int kindAt = node.name.LastIndexOf('/');
                string key = kindAt < 0 ? node.name : node.name.Substring(0, kindAt) + "." + node.name.Substring(kindAt + 1);
                object value = null;
                if (prms != null)
                {
                    prms.TryGetValue(key, out value);
                }
                node.SetValue(value, statuses != null ? statuses[key] as AGInterfaces.DevSwitchPrmStatusInfo : null);
                this.UpdateFlowControl(node);
            }

            if (nodes.Count < this.valueNodeCount + 3)
            {
                return;
            }
            ModuleInfo dataBase = sourceInfo != null ? shell.GetModuleInfo(sourceInfo.dataBaseGuid) : null;
            nodes[this.valueNodeCount].SetValue(dataBase != null ? dataBase.Caption : null, null);
            nodes[this.valueNodeCount + 1].SetValue(sourceInfo != null ? sourceInfo.sourceType : null, null);
            nodes[this.valueNodeCount + 2].SetValue(sourceInfo != null ? sourceInfo.fileName : null, null);
        }

        /// <summary>The value cell shows the text the row's value got; the image cell draws the images of the row's status, from the right.</summary>
        private void OnCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            IndicatorTreeListNode node = (IndicatorTreeListNode)((TreeList)sender).GetDataRecordByNode(e.Node);
            if (node == null)
            {
                return;
            }
            if (e.Column == this.colValue)
            {
                e.CellText = node.DisplayText;
                return;
            }
            if (e.Column != this.colImage || node.images == null)
            {
                return;
            }

            Rectangle bounds = e.Bounds;
            for (int i = node.images.Length - 1; i >= 0 && bounds.Width > 0; i--)
            {
                Image image = node.images[i];
                if (image == null)
                {
                    continue;
                }
                DrawImageRight(image, e.Graphics, bounds);
                bounds.Width -= Math.Min(bounds.Width, image.Height > bounds.Height ? image.Width * bounds.Height / image.Height : image.Width) + 2;
            }
            e.Handled = true;
        }
    }
}
