/*
 * Supplies the parameter tree's cell styling, context menu, name-entry filtering and
 * delete/copy/paste commands. Cell drawing styles each node from its tag object. Menu items mostly
 * forward to existing buttons or shared helpers. Deletion gathers selected nodes, skips protected
 * parameters and moves focus away from doomed nodes before removing them. Copying turns the
 * selection into ParamExchangeItem records grouped by owning group, which are stored under a fixed
 * key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AutoGRAPHShell.Classes.GlobalSettings;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
    {
        /// <summary>
        /// Styles caption and name cells. Because FontStyleDelta is assigned rather than combined,
        /// the italic set for designer-created parameters replaces any bold set earlier in the same
        /// call.
        /// </summary>
        private void HighlightNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }

            // Every node tag is read as a DeviceParametersGroup, with parameters then told apart
            // by type test, so a tag of another type makes this cast throw.
            DeviceParametersGroup item = (DeviceParametersGroup)e.Node.Tag;

            if ((object)e.Column == (object)captionColumn)
            {
                if (!(item is DeviceParameter))
                {
                    e.Appearance.FontStyleDelta = FontStyle.Bold;
                }

                // A zero alpha channel is taken as "no colour", leaving the cell unpainted. For
                // example, 0xFFFF0000 gives opaque red, which is redrawn with alpha 50 as a faint
                // red background.
                Color color = Color.FromArgb(item.graphColor);
                if (color.A != 0)
                {
                    e.Appearance.BackColor = Color.FromArgb(50, color);
                    e.Appearance.BackColor2 = Color.Transparent;
                }
            }
            else if ((object)e.Column == (object)nameColumn
                     && item is DeviceParameter
                     && global::AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(e.CellText))
            {
                e.Appearance.FontStyleDelta = FontStyle.Bold;
            }

            DeviceParameter parameter = item as DeviceParameter;
            if (parameter != null && parameter.byDesigner)
            {
                e.Appearance.FontStyleDelta = FontStyle.Italic;
            }
        }

        /// <summary>
        /// Only a right-button release opens the menu, and the tree-relative click point is
        /// converted to screen coordinates for the popup.
        /// </summary>
        private void OnTreeMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Right)
            {
                return;
            }

            TreeList tree = (TreeList)sender;
            ContextMenu.ShowPopup(tree.PointToScreen(e.Location));
        }

        private void BuildGroupMenu(object sender, EventArgs e)
        {
            // Guard so the group list is added only once: after the first build the menu holds
            // more than one link and later calls return at once.
            if (GroupsMenuItem.ItemLinks.Count > 1)
            {
                return;
            }

            // The index of the first link about to be added, so a separator can be placed before
            // the generated items.
            int firstIndex = GroupsMenuItem.ItemLinks.Count;
            // Each group gets the next power of two as its tag, so the first is 1, the second 2
            // and the third 4.
            int flag = 1;
            string[] groups = CommonFields.str_GroupsDesc;

            for (int p = 0; p < groups.Length; p++)
            {
                BarItem item = new BarButtonItem(ToolbarManager, groups[p])
                {
                    Tag = flag
                };

                GroupsMenuItem.AddItem(item);
                item.ItemClick += OnGroupItemClick;
                flag <<= 1;
            }

            GroupsMenuItem.ItemLinks[firstIndex].BeginGroup = true;
        }

        private void ShowPreview(object sender, EventArgs e)
        {
            // Reads user-level view settings, falling back to a fresh instance when none exist or
            // the first entry is not a ViewSettings.
            IAutoGRAPHSettings[] settings = Shell.GetMySettings(SettingsType.User, ElementType.System, Guid.Empty, InheritType.Parental);

            ViewSettings viewSettings = null;
            if (settings != null && settings.Length >= 1)
            {
                viewSettings = settings[0] as ViewSettings;
            }

            if (viewSettings == null)
            {
                viewSettings = new ViewSettings();
            }

            DeviceDataHandlerPreviewForm form = new DeviceDataHandlerPreviewForm();
            // A stored size is restored only when one was saved earlier; an empty size keeps the
            // form's default.
            if (viewSettings.previewFormSize != Size.Empty)
            {
                form.Size = viewSettings.previewFormSize;
            }

            form.RightToLeft = RightToLeft;
            ((AGInterfaces.UI.IAutoGRAPHShell)Shell).TranslateForm(form);
            form.calcSettings = new CalcPrmsSettings();
            form.corrSettings = Shell.GetMySettings(SettingsType.Device, ElementType.Item, ElementId, InheritType.Parental).OfType<CorrByPrmsSettings>().FirstOrDefault();
            // Calculation settings are prepared together with the correction settings found for
            // this item, and both are passed through CloneObject before the dialog opens.
            PrepareCalcSettings(form.calcSettings, form.corrSettings);
            form.calcSettings = GlobalSettingsExtenders.CloneObject<CalcPrmsSettings>(form.calcSettings);
            form.corrSettings = GlobalSettingsExtenders.CloneObject<CorrByPrmsSettings>(form.corrSettings);
            form.exceptionTexts = PageTitles;
            form.ShowDialog(this);
            // The size the user left the dialog at is written back into the view settings.
            viewSettings.previewFormSize = form.Size;
        }

        private void FilterKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Typing is limited to letters, digits, underscore and control keys such as Backspace;
            // any other key is swallowed.
            e.Handled = !char.IsControl(e.KeyChar)
                        && !char.IsLetterOrDigit(e.KeyChar)
                        && e.KeyChar != '_';
        }

        private void ValidateNewValue(object sender, ChangingEventArgs e)
        {
            // Complements the key filter for text that arrives without key presses, such as a
            // paste: a null value, a non-string value or any character rejected by IsNameChar
            // cancels the change.
            string text = e.NewValue as string;
            e.Cancel = text == null || !text.All(DelegateCache.DelegateTargets.IsNameChar);
        }

        private void OnExpandButtonClick(object sender, ItemClickEventArgs e)
        {
            // These menu handlers simply trigger the matching buttons, so the menu and the buttons
            // share one code path.
            ExpandButton.PerformClick();
        }

        private void OnDeleteButtonClick(object sender, ItemClickEventArgs e)
        {
            DeleteButton.PerformClick();
        }

        private void OnCopyButtonClick(object sender, ItemClickEventArgs e)
        {
            CopyButton.PerformClick();
        }

        private void DeleteSelectedNodes(object sender, ItemClickEventArgs e)
        {
            // Redraw is suspended for the whole removal and resumed only after
            // OnParametersChanged.
            ParamTree.BeginUpdate();
            List<TreeListNode> nodes = new List<TreeListNode>();

            // Candidates are the root nodes plus the children returned for each root by
            // GetChildNodes.
            IEnumerable<TreeListNode> allNodes = ParamTree.Nodes.Concat(
                ParamTree.Nodes.SelectMany<TreeListNode, TreeListNode>(DelegateCache.DelegateTargets.GetChildNodes));

            foreach (TreeListNode node in allNodes.Where(DelegateCache.DelegateTargets.IsSelected))
            {
                DeviceParameter parameter = node.Tag as DeviceParameter;
                if (parameter == null)
                {
                    // A group node is deleted only if each of its children passes
                    // IsRemovableChild.
                    if (node.Nodes.All(DelegateCache.DelegateTargets.IsRemovableChild))
                    {
                        nodes.Add(node);
                    }
                }
                else
                {
                    // Designer-created parameters and required parameters are never removed here.
                    if (parameter.byDesigner)
                    {
                        continue;
                    }

                    if (global::AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(parameter.name))
                    {
                        continue;
                    }

                    nodes.Add(node);
                }
            }

            // Walks backwards so that RemoveAt does not shift entries that have not been checked
            // yet; an entry is dropped when any collected node matches it through NodeFilter.
            for (int p = nodes.Count - 1; p >= 0; p--)
            {
                NodeFilter filter = new NodeFilter();
                filter.Node = nodes[p];
                if (nodes.Any(filter.Matches))
                {
                    nodes.RemoveAt(p);
                }
            }

            // If a deletion affects the focused node, focus first moves up to that node's parent.
            if (ParamTree.FocusedNode != null && nodes.Any(AffectsFocusedNode))
            {
                ParamTree.FocusedNode = ParamTree.FocusedNode.ParentNode;
            }

            foreach (TreeListNode node in nodes)
            {
                // A focused node about to be deleted passes focus to its next sibling, else its
                // previous sibling, else its parent.
                if (node == ParamTree.FocusedNode)
                {
                    if (node.NextNode != null)
                    {
                        ParamTree.FocusedNode = node.NextNode;
                    }
                    else if (node.PrevNode != null)
                    {
                        ParamTree.FocusedNode = node.PrevNode;
                    }
                    else
                    {
                        ParamTree.FocusedNode = node.ParentNode;
                    }
                }

                ParamTree.DeleteNode(node);
            }

            OnParametersChanged();
            ParamTree.EndUpdate();

            // An empty tree gets no focused node; otherwise the surviving focused node is
            // reselected.
            if (ParamTree.AllNodesCount == 0)
            {
                ParamTree.FocusedNode = null;
            }

            if (ParamTree.FocusedNode != null)
            {
                ParamTree.FocusedNode.Selected = true;
            }
        }

        private void OnCopyParamsClick(object sender, ItemClickEventArgs e)
        {
            CopySelectedParams();
        }

        private void OnCutParamsClick(object sender, ItemClickEventArgs e)
        {
            CopySelectedParams();
            // Cut first stores the selection, then triggers CopyItem.
            CopyItem.PerformClick();
        }

        private void CopySelectedParams()
        {
            // The selection is stored under the "CopiedExchangeItems" key.
            CopyPaste<ParamExchangeItem[]>.Copy(GetSelectedExchangeItems(), "CopiedExchangeItems");
        }

        private ParamExchangeItem[] GetSelectedExchangeItems()
        {
            ParamExchangeItem exchangeItem = null;
            List<ParamExchangeItem> items = new List<ParamExchangeItem>();
            // Rebuilds the synchronizer's group list from the tree first, so that grpsAndPrms
            // reflects the current nodes before it is queried.
            Synchronizer.RebuildGroupList(ParamTree);

            // Selected nodes are visited in the order given by GetNodeSortKey.
            foreach (TreeListNode selected in ParamTree.Selection.OfType<TreeListNode>().OrderBy<TreeListNode, int>(GetNodeSortKey))
            {
                NodeHolder holder = new NodeHolder();
                holder.Node = selected;

                // A selected child parameter joins the exchange item whose group it matches, and
                // is added only if not already listed. When no such item exists yet, a new one is
                // started from the matching root group node with the flag false. If no root
                // matches, the parameter is dropped.
                if (holder.Node.ParentNode != null)
                {
                    ParamHolder paramHolder = new ParamHolder();
                    paramHolder.Parameter = holder.Node.Tag as DeviceParameter;
                    exchangeItem = items.FirstOrDefault(paramHolder.Matches);

                    if (exchangeItem != null)
                    {
                        if (exchangeItem.Childs.FirstOrDefault(paramHolder.Matches) == null)
                        {
                            exchangeItem.Childs.Add(paramHolder.Parameter);
                        }
                    }
                    else
                    {
                        TreeListNode groupNode = ParamTree.Nodes.FirstOrDefault(paramHolder.Matches);
                        if (groupNode != null)
                        {
                            items.Add(new ParamExchangeItem(groupNode.Tag as DeviceParametersGroup, new List<DeviceParameter> { paramHolder.Parameter }, false));
                        }
                    }
                }
                else if (!(holder.Node.Tag is DeviceParameter))
                {
                    // A selected root group takes every parameter in grpsAndPrms that matches it,
                    // and is marked true.
                    List<DeviceParameter> parameters = Synchronizer.grpsAndPrms.OfType<DeviceParameter>().Where(holder.Matches).ToList();
                    items.Add(new ParamExchangeItem(holder.Node.Tag as DeviceParametersGroup, parameters, true));
                }
                else
                {
                    // A root node that is itself a parameter becomes an item with no child list,
                    // marked true.
                    items.Add(new ParamExchangeItem(holder.Node.Tag as DeviceParametersGroup, null, true));
                }
            }

            return items.ToArray();
        }

        private void OnPasteParamsClick(object sender, ItemClickEventArgs e)
        {
            // Paste and append share PasteParameters and differ only in the flag passed.
            PasteParameters(false);
        }

        private void OnAppendParamsClick(object sender, ItemClickEventArgs e)
        {
            PasteParameters(true);
        }
    }
}
