/*
 * Places designer parameter expressions into parameter groups and drives the parameter tree's
 * response to user input. AddOrReplaceParam merges an incoming expression into the designer list
 * and its device parameters into the group list. It either overwrites a matching entry or appends
 * a renamed copy. The group-move handlers re-parent the focused expression and push the new group
 * type through its settings tree with ApplyGroupType. They then refresh the view, hand
 * designerParams to the Synchronizer and merge its lists. The remaining handlers keep the combo
 * layout height and the tree's expand state in step with the editors.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : AGInterfaces.UI.ModuleControl, AGInterfaces.IWebLookups
    {
        /// <summary>
        /// Mutates paramList and groups in place, and param itself; the caller's reference is not
        /// reassigned. There are three outcomes: a common-group swap, an in-place overwrite keeping
        /// the old identity, or an append, possibly under a fresh name and Guid.
        /// </summary>
        static void AddOrReplaceParam(AGInterfaces.IAutoGRAPHShell shell,
                        List<AutoGRAPHShell.Modules.DeviceDataHandler.DeviceParametersGroup> groups,
                        List<AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParam> paramList,
                        ref AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamExpression param,
                        List<AutoGRAPHShell.Modules.DeviceDataHandler.DeviceParameter> deviceParams,
                        bool replaceExisting)
        {
            if (param == null)
            {
                return;
            }
            // The closure captures param so the LINQ predicates below can compare list entries
            // against it.
            ParamClosure closure = new ParamClosure();
            closure.Param = param;
            // The parent is looked up by the incoming group type. Param then takes the parent's
            // Guid as ParentGuid and the parent's group type, so every later check uses the
            // parent's type.
            AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParam parentParam = AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamListExtenders.GetParamByType(paramList, param.ParamGroupType);
            param.ParentGuid = parentParam.ParamGuid;
            param.ParamGroupType = parentParam.ParamGroupType;
            // Group type 0 swaps the common expression with the same CommonChildType for param at
            // its index. Device parameters and the group list are left untouched, and nothing is
            // appended.
            if (param.ParamGroupType == (ParamGroupType)0)
            {
                AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamExpression commonExpression = AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamListExtenders.GetCommonExpressionByChildType(paramList, param.CommonChildType);
                int commonIndex = paramList.IndexOf(commonExpression);
                paramList[commonIndex] = param;
                return;
            }
            AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamExpression existing = paramList.OfType<AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamExpression>().FirstOrDefault(closure.MatchesParamField);
            if (replaceExisting && existing != null)
            {
                // Reusing the existing Guid keeps anything that referred to the old entry pointing
                // at its replacement in the same list position.
                param.ParamGuid = existing.ParamGuid;
                int existingIndex = paramList.IndexOf(existing);
                paramList[existingIndex] = param;
                // Each device parameter is upserted. A group entry accepted by IsSiblingInGroup is
                // overwritten at its index; otherwise the parameter is appended.
                foreach (AutoGRAPHShell.Modules.DeviceDataHandler.DeviceParameter item in deviceParams)
                {
                    DeviceParamClosure itemClosure = new DeviceParamClosure();
                    itemClosure.Param = item;
                    // Null entries in deviceParams are skipped rather than written into groups.
                    if (itemClosure.Param == null)
                    {
                        continue;
                    }
                    AutoGRAPHShell.Modules.DeviceDataHandler.DeviceParameter deviceParameter = groups.OfType<AutoGRAPHShell.Modules.DeviceDataHandler.DeviceParameter>().FirstOrDefault(itemClosure.IsSiblingInGroup);
                    if (deviceParameter != null)
                    {
                        int index = groups.IndexOf(deviceParameter);
                        groups[index] = itemClosure.Param;
                    }
                    else
                    {
                        groups.Add(itemClosure.Param);
                    }
                }
                return;
            }
            // The original field name is kept so device parameter names carrying it can be
            // re-prefixed if param is renamed below.
            string text = param.ParamField;
            // A clash with an existing expression or group name, when not replacing, forces a new
            // name instead of an overwrite.
            if (existing != null || groups.Any(closure.MatchesGroupName))
            {
                // Type 1 is capped. If more than three type-1 expressions already exist, the
                // method returns with both lists unchanged and param not added.
                if (param.ParamGroupType == (ParamGroupType)1 && AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamListExtenders.GetExpressionListByType(paramList, (ParamGroupType)1).Count > 3)
                {
                    return;
                }
                string newNamePrefix = AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamListExtenders.GetNewNamePrefix(GlobalSettings.CommonFields, parentParam.ParamGroupType);
                int num = AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParam.FindNewIndex(paramList, groups, parentParam.ParamGroupType, newNamePrefix);
                // The new field is the parent group type's name followed by the index from
                // FindNewIndex. For example, if FindNewIndex returns 4, the field becomes that
                // name plus "4". A fresh Guid separates the copy from the clashing entry.
                param.ParamField = parentParam.ParamGroupType.ToString() + num.ToString();
                param.ParamGuid = Guid.NewGuid();
            }
            // Even without a name clash, a Guid already used by an expression in the list is
            // replaced so Guids stay unique.
            if (paramList.OfType<AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamExpression>().Any(closure.MatchesGuid))
            {
                param.ParamGuid = Guid.NewGuid();
            }
            foreach (AutoGRAPHShell.Modules.DeviceDataHandler.DeviceParameter item in deviceParams)
            {
                GroupClosure itemClosure = new GroupClosure();
                itemClosure.Param = item;
                if (itemClosure.Param == null)
                {
                    continue;
                }
                // Only runs when param was renamed. The old prefix is cut by its length and the
                // new field put in front, so with old "P1", new "P4" and a name "P1temp", the
                // result is "P4temp".
                if (text != param.ParamField && itemClosure.Param.name.StartsWith(text))
                {
                    itemClosure.Param.name = param.ParamField + itemClosure.Param.name.Remove(0, text.Count());
                }
                AutoGRAPHShell.Modules.DeviceDataHandler.DeviceParameter deviceParameter2 = groups.OfType<AutoGRAPHShell.Modules.DeviceDataHandler.DeviceParameter>().FirstOrDefault(itemClosure.IsSiblingInGroup);
                if (deviceParameter2 != null)
                {
                    int index2 = groups.IndexOf(deviceParameter2);
                    groups[index2] = itemClosure.Param;
                }
                else
                {
                    groups.Add(itemClosure.Param);
                }
            }
            // The expression is appended last, after its device parameters are in groups.
            paramList.Add(param);
        }

        /// <summary>
        /// Walks the settings tree depth-first. Every LevelSettings node gets the group type, and
        /// other node kinds are only traversed. A null settings or child list ends that branch.
        /// </summary>
        private void ApplyGroupType(AutoGRAPHShell.Modules.DeviceDataHandler.BasicSettings settings, ParamGroupType groupType)
        {
            AutoGRAPHShell.Modules.DeviceDataHandler.LevelSettings levelSettings = settings as AutoGRAPHShell.Modules.DeviceDataHandler.LevelSettings;
            if (levelSettings != null)
            {
                levelSettings.paramGroupType = groupType;
            }
            if (settings == null || settings.childList == null)
            {
                return;
            }
            foreach (AutoGRAPHShell.Modules.DeviceDataHandler.BasicSettings child in settings.childList)
            {
                ApplyGroupType(child, groupType);
            }
        }

        /// <summary>
        /// Moves the focused expression under the type-3 group by taking that group's Guid as
        /// parent and stamping type 3 on it and its settings. Its Guid is stored in
        /// selectedParamGuid. The refresh and merge run even when the focused node is not an
        /// expression.
        /// </summary>
        private void OnAddParamType3Click(object sender, ItemClickEventArgs e)
        {
            AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamExpression designerParamExpression = GetParamFromNode(paramTree.FocusedNode) as AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamExpression;
            if (designerParamExpression != null)
            {
                designerParamExpression.ParentGuid = AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamListExtenders.GetParamByType(designerParams, (ParamGroupType)3).ParamGuid;
                designerParamExpression.ParamGroupType = (ParamGroupType)3;
                ApplyGroupType(designerParamExpression.Settings, (ParamGroupType)3);
                selectedParamGuid = designerParamExpression.ParamGuid;
            }
            RefreshGlobalParamsList();
            Synchronizer.designerParamsList = designerParams;
            AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, (AGInterfaces.IAutoGRAPHShell)Shell);
        }

        /// <summary>
        /// Same steps as the type-3 handler, targeting group type 5.
        /// </summary>
        private void OnAddParamType5Click(object sender, ItemClickEventArgs e)
        {
            AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamExpression designerParamExpression = GetParamFromNode(paramTree.FocusedNode) as AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamExpression;
            if (designerParamExpression != null)
            {
                designerParamExpression.ParentGuid = AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamListExtenders.GetParamByType(designerParams, (ParamGroupType)5).ParamGuid;
                designerParamExpression.ParamGroupType = (ParamGroupType)5;
                ApplyGroupType(designerParamExpression.Settings, (ParamGroupType)5);
                selectedParamGuid = designerParamExpression.ParamGuid;
            }
            RefreshGlobalParamsList();
            Synchronizer.designerParamsList = designerParams;
            AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, (AGInterfaces.IAutoGRAPHShell)Shell);
        }

        /// <summary>
        /// Same steps as the type-3 handler, targeting group type 9.
        /// </summary>
        private void OnAddParamType9Click(object sender, ItemClickEventArgs e)
        {
            AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamExpression designerParamExpression = GetParamFromNode(paramTree.FocusedNode) as AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamExpression;
            if (designerParamExpression != null)
            {
                designerParamExpression.ParentGuid = AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamListExtenders.GetParamByType(designerParams, (ParamGroupType)9).ParamGuid;
                designerParamExpression.ParamGroupType = (ParamGroupType)9;
                ApplyGroupType(designerParamExpression.Settings, (ParamGroupType)9);
                selectedParamGuid = designerParamExpression.ParamGuid;
            }
            RefreshGlobalParamsList();
            Synchronizer.designerParamsList = designerParams;
            AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, (AGInterfaces.IAutoGRAPHShell)Shell);
        }

        /// <summary>
        /// Same steps as the type-3 handler, targeting group type 11.
        /// </summary>
        private void OnAddParamType11Click(object sender, ItemClickEventArgs e)
        {
            AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamExpression designerParamExpression = GetParamFromNode(paramTree.FocusedNode) as AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamExpression;
            if (designerParamExpression != null)
            {
                designerParamExpression.ParentGuid = AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamListExtenders.GetParamByType(designerParams, (ParamGroupType)11).ParamGuid;
                designerParamExpression.ParamGroupType = (ParamGroupType)11;
                ApplyGroupType(designerParamExpression.Settings, (ParamGroupType)11);
                selectedParamGuid = designerParamExpression.ParamGuid;
            }
            RefreshGlobalParamsList();
            Synchronizer.designerParamsList = designerParams;
            AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, (AGInterfaces.IAutoGRAPHShell)Shell);
        }

        private void ResizeComboLayoutItem(object sender, EventArgs e)
        {
            // Pins the layout item's height to the bottom edge of additionalTypesEdit plus a
            // 10-pixel margin. The width range runs from 0 to 999999 so only the height is fixed.
            comboLayoutItem.MinSize = new System.Drawing.Size(0, additionalTypesEdit.Top + additionalTypesEdit.Height + 10);
            comboLayoutItem.MaxSize = new System.Drawing.Size(999999, additionalTypesEdit.Top + additionalTypesEdit.Height + 10);
        }

        private void ToggleFocusedNodeExpanded(object sender, EventArgs e)
        {
            // Expression nodes are left alone; only group nodes toggle between expanded and
            // collapsed.
            if (GetParamFromNode(paramTree.FocusedNode) is AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamExpression)
            {
                return;
            }
            paramTree.FocusedNode.Expanded = !paramTree.FocusedNode.Expanded;
        }

        /// <summary>
        /// '+' expands and '-' collapses the focused group node. Handled is set only when the tree
        /// acted, so on expression nodes and for any other key the key press still reaches other
        /// handlers.
        /// </summary>
        private void HandleExpandKeyPress(object sender, KeyPressEventArgs e)
        {
            char keyChar = e.KeyChar;
            if (keyChar == '+')
            {
                AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamExpression designerParamExpression = GetParamFromNode(paramTree.FocusedNode) as AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamExpression;
                if (designerParamExpression != null)
                {
                    return;
                }
                DevExpress.XtraTreeList.Nodes.TreeListNode treeListNode = paramTree.FocusedNode;
                treeListNode.Expanded = true;
                e.Handled = true;
            }
            else if (e.KeyChar == '-')
            {
                if (GetParamFromNode(paramTree.FocusedNode) is AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamExpression)
                {
                    return;
                }
                paramTree.FocusedNode.Expanded = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Disposes designer-created components only on an explicit dispose, then lets the base
        /// control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
