/*
 * Handles copying and pasting of designer expression parameters in the parameter tree, and picks
 * each cell's editor. A right click or a key shortcut leads to CopySelected, which puts the
 * selected expressions, their device parameters and the full expression list on the clipboard.
 * PasteInsert and PasteReplace both call ApplyPaste, which adds clones to the panel's list, remaps
 * their guids and refreshes the tree. When the elements form is open, ApplyPaste repeats the same
 * paste in the stored settings of every other element selected there.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : AGInterfaces.UI.ModuleControl, AGInterfaces.IWebLookups
    {
        /// <summary>
        /// Only cells in editColumn are changed. A non-Conductor expression gets
        /// expressionRepository, but only on the focused node. Any other non-Conductor parameter
        /// gets buttonEditRepository. A missing parameter or any Conductor parameter falls through
        /// to a text-locked button edit with no buttons.
        /// </summary>
        private void ShowCellEditor(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column != editColumn) return;
            DesignerParam param = GetParamFromNode(e.Node);
            if (param is DesignerParamExpression)
            {
                if (param.ParamGroupType != ParamGroupType.Conductor)
                {
                    // A null RepositoryItem leaves the column's default editor on nodes that are
                    // not focused.
                    e.RepositoryItem = e.Node == paramTree.FocusedNode ? expressionRepository : null;
                    return;
                }
            }
            else if (param != null && param.ParamGroupType != ParamGroupType.Conductor)
            {
                e.RepositoryItem = buttonEditRepository;
                return;
            }
            // A new editor instance is built on every call for the fall-through cases.
            RepositoryItemButtonEdit editor = new RepositoryItemButtonEdit()
            {
                TextEditStyle = TextEditStyles.DisableTextEditor
            };
            editor.Buttons.Clear();
            e.RepositoryItem = editor;
        }

        /// <summary>
        /// Keyboard shortcuts for the tree. Setting Handled stops the tree from also acting on keys
        /// it has claimed. HasFlag tests only that the required modifier is held, so extra
        /// modifiers still trigger the shortcut; for example, Ctrl+Alt+C still copies.
        /// </summary>
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            switch (key)
            {
                case Keys.Down:
                    if (e.Modifiers.HasFlag(Keys.Alt))
                    {
                        SyncFocusedParam();
                        e.Handled = true;
                    }
                    break;
                case Keys.Up:
                    if (e.Modifiers.HasFlag(Keys.Alt))
                    {
                        MoveParamUp();
                        e.Handled = true;
                    }
                    break;
                case Keys.C:
                    if (e.Modifiers.HasFlag(Keys.Control))
                    {
                        CopySelected(null, null);
                        e.Handled = true;
                    }
                    break;
                case Keys.V:
                    if (e.Modifiers.HasFlag(Keys.Control))
                    {
                        // Ctrl+Shift+V overwrites matching parameters, while plain Ctrl+V inserts.
                        if (e.Modifiers.HasFlag(Keys.Shift))
                            PasteReplace(null, null);
                        else
                            PasteInsert(null, null);
                        e.Handled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds the right-click menu for the cell under the pointer and shows it at that point.
        /// The node that was hit also becomes the focused node, so later menu actions work on it.
        /// </summary>
        private void ShowContextMenu(object sender, MouseEventArgs e)
        {
            DesignerParamExpression expression = default(DesignerParamExpression);
            // Any button other than the right one exits before any menu item is touched.
            if (e.Button != MouseButtons.Right) return;
            TreeListHitInfo hitInfo = paramTree.CalcHitInfo(e.Location);
            CopyItem2.Enabled = false;
            PasteItem.Enabled = false;
            PasteMenuItem.Enabled = false;
            AddItem.Visibility = BarItemVisibility.Never;
            if (hitInfo.HitInfoType == HitInfoType.Cell)
            {
                // This enable is overwritten a few lines below, so copy ends up enabled only when
                // the clicked node holds an expression.
                CopyItem2.Enabled = true;
                paramTree.FocusedNode = hitInfo.Node;
                expression = GetParamFromNode(hitInfo.Node) as DesignerParamExpression;
                CopyItem2.Enabled = expression != null;
                if (expression != null)
                    switch (expression.ParamGroupType)
                    {
                        case ParamGroupType.Connectors:
                            AddItem.Visibility = BarItemVisibility.Always;
                            EditItem.Visibility = BarItemVisibility.Never;
                            DeleteItem.Visibility = BarItemVisibility.Always;
                            MoveItem.Visibility = BarItemVisibility.Always;
                            ImportItem.Visibility = BarItemVisibility.Always;
                            break;
                        case ParamGroupType.Elements:
                            AddItem.Visibility = BarItemVisibility.Always;
                            EditItem.Visibility = BarItemVisibility.Always;
                            DeleteItem.Visibility = BarItemVisibility.Never;
                            MoveItem.Visibility = BarItemVisibility.Always;
                            ImportItem.Visibility = BarItemVisibility.Always;
                            break;
                        case ParamGroupType.ExportParams:
                            AddItem.Visibility = BarItemVisibility.Always;
                            EditItem.Visibility = BarItemVisibility.Always;
                            DeleteItem.Visibility = BarItemVisibility.Always;
                            MoveItem.Visibility = BarItemVisibility.Never;
                            ImportItem.Visibility = BarItemVisibility.Always;
                            break;
                        case ParamGroupType.Sign:
                            AddItem.Visibility = BarItemVisibility.Always;
                            EditItem.Visibility = BarItemVisibility.Always;
                            DeleteItem.Visibility = BarItemVisibility.Always;
                            MoveItem.Visibility = BarItemVisibility.Always;
                            ImportItem.Visibility = BarItemVisibility.Never;
                            break;
                    }
            }

            // Both paste items are enabled only when the clipboard holds data in the format named
            // by the GetStr result, whatever was clicked.
            PasteItem.Enabled = CopyPaste<List<DesignerPanel.CopyDesignerItem>>.CheckDataFormat(
                AutoGRAPHShell.Extenders.GlobalSettingsExtenders.GetStr("VkZaa2EySkZRVDA9", "cXSTiYSS"));
            PasteMenuItem.Enabled = CopyPaste<List<DesignerPanel.CopyDesignerItem>>.CheckDataFormat(
                AutoGRAPHShell.Extenders.GlobalSettingsExtenders.GetStr("VkZaa2EySkZRVDA9", "cXSTiYSS"));
            ContextMenu.ShowPopup(paramTree.PointToScreen(e.Location));
        }

        /// <summary>
        /// Stores the focused node's pending edits first, so they go into the copy. Then it gathers
        /// each selected expression with its device parameters. Selected nodes that are not
        /// expressions are skipped, and an empty result leaves the clipboard as it was.
        /// </summary>
        private void CopySelected(object sender, ItemClickEventArgs e)
        {
            SaveNodeSettings(paramTree.FocusedNode);
            List<CopyDesignerItem> items = new List<CopyDesignerItem>();

            foreach (TreeListNode node in paramTree.Selection)
            {
                // Parameters are looked up by the guid held in guidColumn, not by the node's
                // position in the tree.
                var param = AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamListExtenders.GetParamByGuid(designerParams, (Guid)node.GetValue(guidColumn)) as DesignerParamExpression;
                if (param is null)
                    continue;
                List<DeviceParameter> deviceParameters = GetDeviceParametersByDesignerParam(param, Synchronizer);
                items.Add(new CopyDesignerItem(param, deviceParameters));
            }
            if (items.Count == 0) return;
            // Sorting by alias fixes the order in which ApplyPaste later adds the items.
            items = items.OrderBy(GetDesignerParamAlias).ToList();
            // Besides the copied items, the whole expression list of the source panel goes along.
            // ApplyPaste passes it as the source side to UpdateGuidsAfterPaste.
            CopyPaste<CopyItem>.Copy(new CopyItem(designerParams.OfType<DesignerParamExpression>().ToList(), items),
                AutoGRAPHShell.Extenders.GlobalSettingsExtenders.GetStr("VkZaa2EySkZRUTM9", "8GQQDrhJ"));
        }

        private void PasteInsert(object sender, ItemClickEventArgs e)
        {
            ApplyPaste(false);
        }

        private void PasteReplace(object sender, ItemClickEventArgs e)
        {
            ApplyPaste(true);
        }

        /// <summary>
        /// With replace false, parameters are inserted; with true, matching ones are replaced. That
        /// choice is passed straight to AddOrReplaceParam. Nothing happens if the clipboard has no
        /// CopyItem or no item list.
        /// </summary>
        private void ApplyPaste(bool replace)
        {
            DesignerParamExpression pastedParam = default(DesignerParamExpression), elementParam = default(DesignerParamExpression);
            var copyItem = CopyPaste<CopyItem>.Paste(AutoGRAPHShell.Extenders.GlobalSettingsExtenders.GetStr("TlZ3NUVT", "P5fWfdm7"));
            if (copyItem is null)
                return;
            List<DesignerParamExpression> sourceParams = copyItem.ParamsList;
            List<CopyDesignerItem> copiedItems = copyItem.CopyDesignerItemsList;
            if (copiedItems is null)
                return;
            try
            {
                List<DesignerParamExpression> pastedParams = new List<DesignerParamExpression>();
                foreach (var copyDesignerItem in copiedItems)
                {
                    // Each item is cloned before it is added, so the panel never holds the
                    // deserialized clipboard object itself.
                    pastedParam = AutoGRAPHShell.Extenders.GlobalSettingsExtenders.CloneObject<DesignerParamExpression>(copyDesignerItem.DesignerParam);
                    // The parameter is passed by ref, so the instance recorded below is the one
                    // AddOrReplaceParam left. selectedParamGuid ends up holding the last pasted
                    // item's guid.
                    AddOrReplaceParam(Shell, Synchronizer.grpsAndPrms, designerParams, ref pastedParam, copyDesignerItem.DeviceParameters, replace);
                    selectedParamGuid = pastedParam.ParamGuid;
                    pastedParams.Add(pastedParam);
                }
                // Guids are remapped only after every item is in designerParams. That way a
                // reference between two pasted items can be matched inside the target list.
                foreach (var param in pastedParams)
                    param.UpdateGuidsAfterPaste(sourceParams, designerParams.OfType<DesignerParamExpression>().ToList());
                RefreshGlobalParamsList();
                // Once the tree is rebuilt, only the pasted nodes that can be found are selected.
                paramTree.Selection.Clear();
                foreach (var param in pastedParams)
                {
                    var node = paramTree.FindNodeByKeyID(param.ParamGuid);
                    if (!(node is null))
                        paramTree.Selection.Add(node);
                }
                // The panel's list is handed to the synchronizer and merged with its groups, so
                // the two stay aligned.
                Synchronizer.designerParamsList = designerParams;
                DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, (AGInterfaces.IAutoGRAPHShell)Shell);
                // When the elements form is the open setup window, the same paste is applied to
                // each element selected there except this panel's own.
                if (AppState.CustomSetupWindow is ElementsForm)
                {
                    List<Guid> selectedGuids = (AppState.CustomSetupWindow as ElementsForm).GetSelectedGuids();
                    selectedGuids.Remove(ownGuid);
                    foreach (var guid in selectedGuids)
                    {
                        // The settings are cloned before they are changed. Only the clone, with
                        // rebuilt valuators, is written back through SetMySettings. An element
                        // lacking settings, CalcPrmsSettings or CorrByPrmsSettings is skipped.
                        AGInterfaces.IAutoGRAPHSettings[] settings = ((AGInterfaces.IAutoGRAPHShell)Shell).GetMySettings(AGInterfaces.SettingsType.DeterminedValuses,
                            AGInterfaces.ElementType.Element, guid, AGInterfaces.InheritType.FirstMatche);
                        if (settings is null)
                            continue;
                        settings = AutoGRAPHShell.Extenders.GlobalSettingsExtenders.CloneObject<AGInterfaces.IAutoGRAPHSettings[]>(settings);
                        CalcPrmsSettings calcSettings = settings.OfType<CalcPrmsSettings>().FirstOrDefault();
                        if (calcSettings is null)
                            continue;
                        // Correction settings are read with DefaultSettings inheritance, while
                        // calculation settings use FirstMatche.
                        CorrByPrmsSettings corrSettings = ((AGInterfaces.IAutoGRAPHShell)Shell).GetMySettings(AGInterfaces.SettingsType.DeterminedValuses, AGInterfaces.ElementType.Element,
                            guid, AGInterfaces.InheritType.DefaultSettings).OfType<CorrByPrmsSettings>().FirstOrDefault();
                        if (corrSettings is null)
                            continue;
                        // The element's groups are edited as a list and stored back as an array
                        // only after the merge.
                        List<DeviceParametersGroup> groups = ((DeviceParametersGroup[])calcSettings.parameters).ToList();
                        List<DesignerParamExpression> elementParams = new List<DesignerParamExpression>();
                        foreach (var copyDesignerItem in copiedItems)
                        {
                            // The same clone, add and remap steps run against the element's own
                            // designer list and groups, with fresh clones for each element.
                            elementParam = AutoGRAPHShell.Extenders.GlobalSettingsExtenders.CloneObject<DesignerParamExpression>(copyDesignerItem.DesignerParam);
                            AddOrReplaceParam(Shell, groups, calcSettings.designerParamsList, ref elementParam, copyDesignerItem.DeviceParameters, replace);
                            elementParams.Add(elementParam);
                        }
                        foreach (var param in elementParams)
                            param.UpdateGuidsAfterPaste(sourceParams, calcSettings.designerParamsList.OfType<DesignerParamExpression>().ToList());
                        DeviceDataHandlerSynchronizer.mergeLists(calcSettings.designerParamsList, groups, (AGInterfaces.IAutoGRAPHShell)Shell);
                        calcSettings.parameters = groups.ToArray();
                        calcSettings.createValuators(null, corrSettings, false, null, true, false, false);
                        ((AGInterfaces.IAutoGRAPHShell)Shell).SetMySettings(settings, AGInterfaces.SettingsType.DeterminedValuses, AGInterfaces.ElementType.Element, guid);
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
