/*
 * Edits the designer's parameter tree and keeps it in step with the designerParams list.
 * RestoreTreeState puts back node expansion and focus once, after the first refresh.
 * OnButtonPressed sends editor button presses to reorder, move, delete or add actions.
 * ApplyWizardSettings copies the editor controls into the focused expression. Each add, delete or
 * move ends by giving the list to Synchronizer and calling mergeLists, so the synchronizer sees
 * every change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DryIoc;
    
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : ModuleControl, IWebLookups
    {
        /// <summary>
        /// Runs only on the first call, because the flag is cleared at once. It sets each node's
        /// Expanded state from its param's NodeExpanded value, then focuses the node for
        /// currentParamGuid in the expression column. If that Guid has no node, focus is left as it
        /// is.
        /// </summary>
        private void RestoreTreeState(object sender, System.EventArgs e)
        {
            if (!this.isFirstRefresh) return;
            this.isFirstRefresh = false;
            {
                foreach ( var param in this.designerParams)
                {
                    {
                        var node = this.paramTree.FindNodeByKeyID(param.ParamGuid);
                        if (node != null)
                            node.Expanded = param.NodeExpanded;
                    }
                }
            }
            {
                var focusedNode = this.paramTree.FindNodeByKeyID(this.currentParamGuid);
                if (focusedNode == null) return;
                this.paramTree.FocusedNode = focusedNode;
                this.paramTree.FocusedColumn = this.expressionColumn;
                this.paramTree.MakeNodeVisible(focusedNode);
                // Setting the top visible index to 0 after MakeNodeVisible scrolls the tree back
                // to the first row.
                this.paramTree.TopVisibleNodeIndex = 0;
            }

        }
        
        /// <summary>
        /// The node's ParamType in extraColumn picks the lookup. Expression nodes are found with
        /// GetExpressionByGuid and all other types with GetParamByGuid, both keyed by the Guid in
        /// guidColumn. A null node, or one whose extraColumn holds no ParamType, returns null.
        /// </summary>
        private DesignerParam GetParamByNode(TreeListNode node)
        {
            if (node == null) return null;
            if (!(node.GetValue(this.extraColumn) is ParamType)) return null;
            return (ParamType)node.GetValue(this.extraColumn) == ParamType.Expression ? this.designerParams.GetExpressionByGuid((Guid)node.GetValue(this.guidColumn)) : this.designerParams.GetParamByGuid((Guid)node.GetValue(this.guidColumn));
        }
        
        /// <summary>
        /// Writes the editor state into the focused node's expression and does nothing when the
        /// node isn't an expression.
        /// </summary>
        private void ApplyWizardSettings(TreeListNode node)
        {
            if (node == null) return;
            {
                var expression = this.GetParamByNode(node) as DesignerParamExpression;
                if (expression == null) return;
                // Linked additional types are checked first, so the list built below also holds
                // the types that the checked ones depend on.
                this.CheckLinkedTypes();
                expression.GraphColor = (int)this.colorEdit.EditValue;
                {
                    foreach ( Control control in this.scrollArea.Controls)
                    {
                        // Every BasicUC in the scroll area is read, so when there are several, the
                        // last one's settings are kept.
                        if (control is BasicUC) expression.Settings = (control as BasicUC).GetSettings();
                    }
                }
                {
                    if (this.editPanel.Controls.Count > 0) expression.MainSettings = (this.editPanel.Controls[0] as BasicMainSettingsUC).GetSettings();
                }
                {
                    // The thickness value is a boxed decimal, so it is unboxed as decimal before
                    // it is converted to int.
                    if (this.thicknessEdit.Visible) expression.Thickness = (int)(decimal)this.thicknessEdit.EditValue;
                }
                // The additional type list is rebuilt from the checked items, so an unchecked type
                // is removed.
                expression.AdditionalParamTypeList.Clear();
                {
                    foreach ( CheckedListBoxItem item in this.additionalTypesEdit.Properties.Items)
                    {
                        if (item.CheckState == CheckState.Checked) expression.AdditionalParamTypeList.Add((AdditionalParamType)item.Value);
                    }
                }
                // Only a Chart expression of the DrivingQuality child type, with a control in the
                // scroll area, goes on to store that control's last tab index in refreshCounter.
                if (this.scrollArea.Controls.Count <= 0 || expression.ParamGroupType != ParamGroupType.Chart || expression.CommonChildType != CommonChildType.DrivingQuality) return;
                {
                    var drivingQuality = this.scrollArea.Controls[0] as DrivingQualityUC;
                    if (drivingQuality != null) this.refreshCounter = drivingQuality.lastTabIndex;
                }
            }

        }
        private void OnAdditionalTypesChanged(object sender, System.EventArgs e)
        {
            this.CheckLinkedTypes();
        }
        /// <summary>
        /// For each checked item, also checks every linked additional type that is in the item
        /// list. Items are visited in order, so a linked item placed after its source is handled in
        /// the same pass. A linked item placed before its source has its own links left unchecked.
        /// </summary>
        private void CheckLinkedTypes()
        {
            int index = default;
            // The handler is detached so that changing CheckState here does not call this method
            // again through EditValueChanged. It is attached again at the end.
            this.additionalTypesEdit.EditValueChanged -= this.OnAdditionalTypesChanged;
            {
                foreach ( CheckedListBoxItem item in this.additionalTypesEdit.Properties.Items)
                {
                    if (item.CheckState != CheckState.Checked) continue;
                    foreach ( var linkedType in AdditionalParamList.GetLinkedAdditionalTypes((AdditionalParamType)item.Value))
                    {
                        if (!this.additionalTypesEdit.Properties.Items.Contains(linkedType)) continue;
                        index = this.additionalTypesEdit.Properties.Items.IndexOf(linkedType);
                        if (index > -1) this.additionalTypesEdit.Properties.Items[index].CheckState = CheckState.Checked;
                    }
                }
            }
            this.additionalTypesEdit.EditValueChanged += this.OnAdditionalTypesChanged;
        }
        private void SetNameIfEmpty(string name)
        {
            // Fills the name only while the formula editor holds null or an empty string, so text
            // the user typed is kept.
            if (string.IsNullOrEmpty((string)this.formulaEdit.EditValue)) this.formulaEdit.EditValue = name;
        }
        private void SetWizardVisible(bool visible)
        {
            this.treeItem.Visibility = visible ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }
        /// <summary>
        /// Maps button kinds to actions: Glyph reorders, Separator swaps with the previous
        /// same-group entry, Left deletes and Down adds. Only Down falls through to the add code
        /// after the switch.
        /// </summary>
        private void OnButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            DesignerParam focusedParam = default;
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Glyph:
                    ReorderParameters();
                    return;
                case ButtonPredefines.Separator:
                    RemoveSelectedParam();
                    return;
                case ButtonPredefines.Left:
                    {
                        var deletedParam = this.GetParamByNode(this.paramTree.FocusedNode);
                        // Only expressions can be deleted. An expression still used elsewhere is
                        // not deleted, and a warning lists each usage on its own line.
                        if (!(deletedParam is DesignerParamExpression)) return;
                        var usages = this.designerParams.CheckIsParamUsed((DesignerParamExpression)deletedParam);
                        if (usages != null)
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(str_ParameterHasLinks + usages.Aggregate( string.Empty, (text, usage) => text + "\r\n" + usage), str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // Focus after the delete goes to the next sibling, then to the previous
                        // one. If the node has no siblings, focus goes to the parent group.
                        var neighbourNode = this.paramTree.FocusedNode.NextNode;
                        if (neighbourNode == null) neighbourNode = this.paramTree.FocusedNode.PrevNode;
                        if (neighbourNode == null)
                        {
                            this.currentParamGuid = deletedParam.ParentGuid;
                        }
                        else
                        {
                            var neighbourParam = this.GetParamByNode(neighbourNode);
                            if (neighbourParam != null) this.currentParamGuid = neighbourParam.ParamGuid;
                        }
                        this.designerParams.DeleteParam((deletedParam as DesignerParamExpression));
                        this.RefreshGlobalParamsList();
                        this.Synchronizer.designerParamsList = this.designerParams;
                        DeviceDataHandlerSynchronizer.mergeLists(this.Synchronizer.designerParamsList, this.Synchronizer.grpsAndPrms, this.Shell);
                        return;
                    }
                case ButtonPredefines.Down:
                    focusedParam = this.GetParamByNode(this.paramTree.FocusedNode);
                    // A non-Expression group always allows adding. The Expression group allows it
                    // only while its list has three entries or fewer, so a press with more entries
                    // is ignored.
                    if (focusedParam.ParamGroupType != ParamGroupType.Expression) break;
                    if (this.designerParams.GetExpressionListByType(ParamGroupType.Expression).Count <= 3) break;
                    return;
                default:
                    return;
            }
            
            // The new expression goes under the focused param's group node. Its name and code end
            // in "_" plus an index that FindNewIndex says is unused. For example, index 4 gives
            // prefix + "_4" and the group type name + "4".
            var groupParam = this.designerParams.GetParamByType(focusedParam.ParamGroupType);
            var namePrefix = DesignerParamListExtenders.GetNewNamePrefix(GlobalSettings.CommonFields, groupParam.ParamGroupType);
            var newIndex = DesignerParam.FindNewIndex(this.designerParams, this.Synchronizer, groupParam.ParamGroupType, namePrefix);
            this.designerParams.Add(new DesignerParamExpression(groupParam.ParamGuid,
                                                        groupParam.ParamGroupType,
                                                        GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale,
                                                        groupParam.ParamGroupType.GetIndividualDefaultPrefix() + "_" + newIndex.ToString(),
                                                        namePrefix + "_" + newIndex.ToString(),
                                                        null,
                                                        null,
                                                        null,
                                                        groupParam.ParamGroupType.ToString() + newIndex.ToString())
            {
                GraphColor = ColorProps.getUniqueColor(from item in this.designerParams.Where(p => p.ParamGroupType == groupParam.ParamGroupType) select item.GraphColor, ColorProps.normalClorArray),
                Units = focusedParam.ParamGroupType == ParamGroupType.FormattedParam ? new MultiCaption("м", "км", "м/с", "км/ч", "км", "км").CreateStore() : null
            });
            // The added item is last in the list, so its Guid becomes the focus target for the
            // refresh.
            this.currentParamGuid = this.designerParams.Last().ParamGuid;
            this.RefreshGlobalParamsList();
            this.Synchronizer.designerParamsList = this.designerParams;
            DeviceDataHandlerSynchronizer.mergeLists(this.Synchronizer.designerParamsList, this.Synchronizer.grpsAndPrms, this.Shell);
        }
        /// <summary>
        /// Swaps the focused expression with the nearest earlier entry of the same group, in effect
        /// moving it up one place. Chart params, non-expressions, a first entry with no earlier
        /// match, and an earlier match that isn't an expression are all left unchanged.
        /// </summary>
        private void RemoveSelectedParam()
        {
            int previousIndex = default;
            DesignerParam previousParam = default;
            TreeListNode node = default;
            var selectedParam = this.GetParamByNode(this.paramTree.FocusedNode);
            if (selectedParam.ParamGroupType == ParamGroupType.Chart || !(selectedParam is DesignerParamExpression)) return;
            var index = designerParams.IndexOf(selectedParam);
            // FindLastIndex searches backward, starting just before the selected entry.
            previousIndex = this.designerParams.FindLastIndex(this.designerParams.IndexOf(selectedParam) - 1, item => (item.ParamGroupType == selectedParam.ParamGroupType));
            if (previousIndex == -1) return;
            previousParam = this.designerParams[previousIndex];
            if (!(previousParam is DesignerParamExpression)) return;
            // The focus handler is detached so the list changes and the refocus below do not fire
            // OnFocusedNodeChanged partway through.
            this.paramTree.FocusedNodeChanged -= this.OnFocusedNodeChanged;
            // Removing both items and inserting them lower index first swaps them. For example,
            // [A, B, C] with C selected and A as the match: remove C and A to get [B]. Insert C at
            // 0 to get [C, B], then insert A at 2 to get [C, B, A].
            this.designerParams.Remove(selectedParam);
            this.designerParams.Remove(previousParam);
            this.designerParams.Insert(previousIndex, selectedParam);
            this.designerParams.Insert(index, previousParam);
            this.currentParamGuid = selectedParam.ParamGuid;
            node = this.paramTree.FindNodeByKeyID(this.currentParamGuid);
            this.paramTree.SetNodeIndex(node, this.paramTree.GetNodeIndex(node));
            this.paramTree.FocusedNode = node;
            this.Synchronizer.designerParamsList = this.designerParams;
            DeviceDataHandlerSynchronizer.mergeLists(this.Synchronizer.designerParamsList, this.Synchronizer.grpsAndPrms, this.Shell);
            this.paramTree.FocusedNodeChanged += this.OnFocusedNodeChanged;
        }
    }
}
