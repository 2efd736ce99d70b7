/*
 * Places parameter expressions into the designer's parameter groups and keeps the device-parameter
 * list in step with them. ResolveParamExpression takes one incoming expression and attaches it to
 * the group parameter of its type. It then either replaces an existing entry or appends it, giving
 * it a new field name and Guid when it clashes, and copies its device parameters into the global
 * list by Guid. The AddParamType click handlers move the focused expression under a fixed group
 * and push that group type down its settings tree. They then refresh the global list and hand
 * designerParams to the Synchronizer for merging with grpsAndPrms. The remaining handlers expand
 * or collapse tree nodes, keep a layout item's height in step with an editor, and release designer
 * components.
 */
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : AGInterfaces.UI.ModuleControl, IWebLookups
    {
        /// <summary>
        /// Merges one expression into designerParamList and its device parameters into
        /// globalDeviceParametersList, both in place. Each path through the loop body ends in
        /// return or break, so the body runs once for a non-null expression.
        /// </summary>
        private static void ResolveParamExpression(
            IAutoGRAPHShell theShell,
            List<DeviceParametersGroup> globalDeviceParametersList,
            List<DesignerParam> designerParamList,
            ref DesignerParamExpression parentExpression,
            List<DeviceParameter> currentDeviceParameters,
            bool isStrict)
        {
            while (parentExpression != null)
            {
                // A lambda cannot capture a ref parameter, so the queries below read this local,
                // which refers to the same object.
                var expression = parentExpression;
                DesignerParam parentParam;

                // A non-Expression type is re-parented onto the group parameter of that type. Its
                // type is then set from that parameter.
                if (parentExpression.ParamGroupType != ParamGroupType.Expression)
                {
                    parentParam = designerParamList.GetParamByType(parentExpression.ParamGroupType);

                    parentExpression.ParentGuid = parentParam.ParamGuid;

                    parentExpression.ParamGroupType = parentParam.ParamGroupType;
                }
                else
                {
                    // An Expression-typed item replaces the common expression that has the same
                    // child type, at the same list position, and nothing else is merged.
                    DesignerParamExpression parentCommExp = designerParamList.GetCommonExpressionByChildType(
                        parentExpression.CommonChildType);

                    var pPCExpIndx = designerParamList.IndexOf(parentCommExp);

                    designerParamList[pPCExpIndx] = parentExpression;

                    return;
                }

                // Looked up after the group type is settled, so it finds the first expression
                // already in that group.
                var existingExpression = designerParamList.OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamGroupType == expression.ParamGroupType);

                // Strict mode reuses the existing entry's Guid and overwrites it in place rather
                // than adding a second one. The device parameters are still merged by Guid: a
                // matching entry is replaced, otherwise the parameter is appended.
                if (isStrict)
                    if (existingExpression != null)
                    {
                        parentExpression.ParamGuid = existingExpression.ParamGuid;

                        var existingIndex = designerParamList.IndexOf(existingExpression);
                        designerParamList[existingIndex] = parentExpression;

                        foreach (var dpParam in currentDeviceParameters)
                        {
                            if (dpParam == null) continue;

                            var old = globalDeviceParametersList.OfType<DeviceParameter>().FirstOrDefault(e => e.ParamGuid == dpParam.ParamGuid);

                            if (old != null)
                            {
                                var dInd = globalDeviceParametersList.IndexOf(old);
                                globalDeviceParametersList[dInd] = dpParam;
                            }
                            else
                            {
                                globalDeviceParametersList.Add(dpParam);
                            }
                        }

                        return;
                    }

                // Keeps the field name from before any renaming, so the prefix of the device
                // parameter names can be rewritten below.
                var paramField = parentExpression.ParamField;

                // A clash is either an expression of the same group already in the list or a
                // global device parameter with this Guid. Either one forces a fresh field name and
                // Guid.
                if (existingExpression != null || globalDeviceParametersList.Any(e => e.ParamGuid == expression.ParamGuid))
                {
                    // The DeviceParametersGroup accepts no more once it holds more than three
                    // expressions. In that case the method returns without adding or merging
                    // anything.
                    if (parentExpression.ParamGroupType == ParamGroupType.DeviceParametersGroup
                        && designerParamList.GetExpressionListByType(ParamGroupType.DeviceParametersGroup).Count > 3)
                    {
                        return;
                    }

                    var pName = DesignerParamListExtenders.GetNewNamePrefix(GlobalSettings.CommonFields, parentParam.ParamGroupType);

                    // The prefix from GlobalSettings.CommonFields is passed to FindNewIndex, but
                    // the field itself is built from the group type name plus the index it
                    // returns.
                    var numIndex = DesignerParam.FindNewIndex(designerParamList, globalDeviceParametersList, parentParam.ParamGroupType, pName);
                    parentExpression.ParamField = parentParam.ParamGroupType.ToString() + numIndex;

                    parentExpression.ParamGuid = Guid.NewGuid();
                }

                // Runs after any renaming, so even a freshly assigned Guid is checked against the
                // expressions already listed. On a match it is replaced again.
                if (designerParamList.OfType<DesignerParamExpression>()
                    .Any(e => e.ParamGuid == expression.ParamGuid))
                {
                    parentExpression.ParamGuid = Guid.NewGuid();
                }

                foreach (var dpParam in currentDeviceParameters)
                {
                    if (dpParam == null) continue;

                    // Only when the field was renamed is a matching prefix swapped. For example,
                    // with old field "A1" and new field "A4", a parameter "A1_x" becomes "A4_x",
                    // while names without the prefix keep theirs.
                    if (paramField != parentExpression.ParamField)
                    {
                        if (dpParam.name.StartsWith(paramField))
                        {
                            dpParam.name = parentExpression.ParamField +
                                dpParam.name.Remove(0, paramField.Count());
                        }
                    }

                    var old = globalDeviceParametersList.OfType<DeviceParameter>().FirstOrDefault(e => e.ParamGuid == dpParam.ParamGuid);

                    if (old != null)
                    {
                        var dInd = globalDeviceParametersList.IndexOf(old);
                        globalDeviceParametersList[dInd] = dpParam;
                    }
                    else
                    {
                        globalDeviceParametersList.Add(dpParam);
                    }
                }

                // The expression is appended only on this non-strict path. The early returns above
                // leave the list size unchanged.
                designerParamList.Add(parentExpression);
                break;
            }
        }

        /// <summary>
        /// Walks the settings tree depth first and stamps the group type on every LevelSettings
        /// node. Other node types are only traversed. A null node stops the recursion, because the
        /// pattern test fails on null before the explicit check returns.
        /// </summary>
        private void ApplyGroupTypeToSettings(BasicSettings settings, ParamGroupType paramGrType)
        {
            if (settings is LevelSettings levelSettings)
            {
                levelSettings.paramGroupType = paramGrType;
            }

            if (settings == null) return;

            if (settings.childList != null)
            {
                foreach (var child in settings.childList)
                {
                    ApplyGroupTypeToSettings(child, paramGrType);
                }
            }
        }

        /// <summary>
        /// Moves the focused expression into the FilterSettingsGroup by re-parenting it and
        /// retyping it and its settings. Its Guid is kept in currentParamGuid.
        /// </summary>
        private void AddParamType3Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var currentExpression = GetParamByNode(paramTree.FocusedNode) as DesignerParamExpression;

            if (currentExpression != null)
            {
                currentExpression.ParentGuid = designerParams.GetParamByType(ParamGroupType.FilterSettingsGroup).ParamGuid;

                currentExpression.ParamGroupType = ParamGroupType.FilterSettingsGroup;

                ApplyGroupTypeToSettings(currentExpression.Settings, ParamGroupType.FilterSettingsGroup);

                currentParamGuid = currentExpression.ParamGuid;
            }

            // The refresh and the merge run even when the focused node is not an expression. The
            // Synchronizer gets the current designerParams before mergeLists combines them with
            // grpsAndPrms.
            RefreshGlobalParamsList();

            Synchronizer.designerParamsList = designerParams;

            global::AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, (IAutoGRAPHShell)Shell);
        }

        /// <summary>
        /// Same steps as the FilterSettingsGroup handler, but the target is the RGBFilterGroup.
        /// </summary>
        private void AddParamType5Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var currentExpression = GetParamByNode(paramTree.FocusedNode) as DesignerParamExpression;

            if (currentExpression != null)
            {
                currentExpression.ParentGuid = designerParams.GetParamByType(ParamGroupType.RGBFilterGroup).ParamGuid;

                currentExpression.ParamGroupType = ParamGroupType.RGBFilterGroup;

                ApplyGroupTypeToSettings(currentExpression.Settings, ParamGroupType.RGBFilterGroup);

                currentParamGuid = currentExpression.ParamGuid;
            }

            RefreshGlobalParamsList();

            Synchronizer.designerParamsList = designerParams;

            global::AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, (IAutoGRAPHShell)Shell);
        }

        /// <summary>
        /// Same steps as the FilterSettingsGroup handler, but the target is the
        /// LevelsSettingsGroup.
        /// </summary>
        private void AddParamType9Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var currentExpression = GetParamByNode(paramTree.FocusedNode) as DesignerParamExpression;

            if (currentExpression != null)
            {
                currentExpression.ParentGuid = designerParams.GetParamByType(ParamGroupType.LevelsSettingsGroup).ParamGuid;

                currentExpression.ParamGroupType = ParamGroupType.LevelsSettingsGroup;

                ApplyGroupTypeToSettings(currentExpression.Settings, ParamGroupType.LevelsSettingsGroup);

                currentParamGuid = currentExpression.ParamGuid;
            }

            RefreshGlobalParamsList();

            Synchronizer.designerParamsList = designerParams;

            global::AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, (IAutoGRAPHShell)Shell);
        }

        /// <summary>
        /// Same steps as the FilterSettingsGroup handler, but the target is the SchemaColorsGroup.
        /// </summary>
        private void AddParamType11Click(object e, ItemClickEventArgs f)
        {
            var currentExpression = GetParamByNode(paramTree.FocusedNode) as DesignerParamExpression;

            if (currentExpression != null)
            {
                currentExpression.ParentGuid = designerParams.GetParamByType(ParamGroupType.SchemaColorsGroup).ParamGuid;

                currentExpression.ParamGroupType = ParamGroupType.SchemaColorsGroup;

                ApplyGroupTypeToSettings(currentExpression.Settings, ParamGroupType.SchemaColorsGroup);

                currentParamGuid = currentExpression.ParamGuid;
            }

            RefreshGlobalParamsList();

            Synchronizer.designerParamsList = designerParams;

            global::AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, (IAutoGRAPHShell)Shell);
        }


        /// <summary>
        /// Pins the layout item's height to the editor's bottom edge plus 10 pixels, while the
        /// width can range from 0 to 999999. For example, Top 20 and Height 60 give a fixed height
        /// of 90.
        /// </summary>
        private void SyncLayoutItemSize(object sender, EventArgs e)
        {
            checkedItemLayout.MinSize = new Size(0, (additionalTypesEdit.Top + additionalTypesEdit.Height) + 10);
            checkedItemLayout.MaxSize = new Size(999999, (additionalTypesEdit.Top + additionalTypesEdit.Height) + 10);
        }

        /// <summary>
        /// Expression nodes are left alone, so a click toggles only group nodes.
        /// </summary>
        private void ToggleExpandOnClick(object sender, EventArgs e)
        {
            if (GetParamByNode(paramTree.FocusedNode) is DesignerParamExpression) return;

            paramTree.FocusedNode.Expanded = !paramTree.FocusedNode.Expanded;
        }

        /// <summary>
        /// Only '-' and '+' are handled. They collapse or expand the focused group node and mark
        /// the key as handled so it is not processed further. On an expression node the method
        /// returns without setting Handled, and every other key passes through untouched.
        /// </summary>
        private void ExpandCollapseOnKey(object sender, KeyPressEventArgs e)
        {
            var keyC = e.KeyChar;

            const Char add = '+';
            const Char subtract = '-';

            if (keyC == subtract)
            {
                if (GetParamByNode(paramTree.FocusedNode) is DesignerParamExpression)
                {
                    return;
                }

                paramTree.FocusedNode.Expanded = false;
                e.Handled = true;
            }

            else if (keyC == add)
            {
                if (GetParamByNode(paramTree.FocusedNode) is DesignerParamExpression)
                {
                    return;
                }

                paramTree.FocusedNode.Expanded = true;
                e.Handled = true;
            }
        }

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit dispose. The base class
            // is disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
