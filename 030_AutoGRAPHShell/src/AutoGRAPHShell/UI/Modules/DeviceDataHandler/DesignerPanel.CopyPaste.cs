/*
 * Copies and pastes expression parameters in the designer tree, and chooses the in-place editor
 * for the expression column. Copy gathers the selected expressions, sorted by name, together with
 * the device parameters each one references and the whole expression list, and stores them under
 * the key nameof(DesignerParam). Paste reads that data and clones each expression. It resolves
 * each clone with ResolveParamExpression, then runs UpdateGuidsAfterPaste in a second pass once
 * every clone exists. The new nodes are then selected and merged into the synchronizer. The same
 * clone, resolve and update steps are repeated against the own calculation settings of every other
 * element selected in the elements form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.SettingsMasters;
using AutoGRAPHShell.UI.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using AutoGRAPHShell.Extenders;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel
    {
        /// <summary>
        /// Only the expression column gets a custom editor. The DesignerParamExpression case is
        /// tested first, so expressions never reach the second case. A null or unmatched parameter
        /// falls to default and gets an editor with its text hidden and no buttons, which shows
        /// nothing to edit.
        /// </summary>
        void OnGetCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column != expressionColumn) return;
            var designerParam = GetParamByNode(e.Node);
            switch (designerParam)
            {
                case DesignerParamExpression x:
                    switch (designerParam.ParamGroupType)
                    {
                        case ParamGroupType.None:
                            // Expressions with no group get the same buttonless, hidden-text
                            // editor as the default case.
                            var repItem = new RepositoryItemButtonEdit { TextEditStyle = TextEditStyles.HideTextEditor };
                            repItem.Buttons.Clear();
                            e.RepositoryItem = repItem;
                            break;
                        default:
                            // Grouped expressions show browseRepo only on the focused node; other
                            // nodes get null, so no custom editor is set for them.
                            e.RepositoryItem = (e.Node == paramTree.FocusedNode) ? browseRepo : null;
                            break;
                    }
                    break;
                // Non-expression parameters that belong to a group get the shared button editor.
                case DesignerParam _ when designerParam.ParamGroupType != ParamGroupType.None:
                    e.RepositoryItem = buttonEditRepo;
                    break;
                default:
                    var emptyItem = new RepositoryItemButtonEdit { TextEditStyle = TextEditStyles.HideTextEditor };
                    emptyItem.Buttons.Clear();
                    e.RepositoryItem = emptyItem;
                    break;
            }
        }



        private void OnCopyClick(object sender, ItemClickEventArgs e)
        {
            // The focused node's wizard settings are applied before the selection is read.
            ApplyWizardSettings(paramTree.FocusedNode);
            var toCopyDesignerItems = new List<CopyDesignerItem>();
            foreach (var node in paramTree.Selection)
            {
                // Each node is matched by its guid column. Parameters that are not expressions
                // cast to null and are skipped.
                var designerParam = DesignerParamListExtenders.GetParamByGuid(designerParams, (Guid)node.GetValue(guidColumn)) as DesignerParamExpression;
                if (designerParam == null) continue;
                var linkedParams = GetDeviceParametersByDesignerParam(designerParam, Synchronizer);
                toCopyDesignerItems.Add(new CopyDesignerItem(designerParam, linkedParams));
            }
            // If no expression is selected, Copy is not called at all.
            if (toCopyDesignerItems.Count == 0) return;
            // Sorting by name fixes the order in which the items are pasted.
            toCopyDesignerItems = toCopyDesignerItems.OrderBy(x => x.DesignerParam.Name).ToList();
            // The full expression list goes into the copy and is later passed to
            // UpdateGuidsAfterPaste as the copied expressions.
            var expressionsList = designerParams.OfType<DesignerParamExpression>().ToList();
            CopyPaste<CopyItem>.Copy(new CopyItem(expressionsList, toCopyDesignerItems), nameof(DesignerParam));
        }

        /// <summary> Формирует список параметров, на которые ссылается выражение </summary>
        /// <param name="param"> Параметр-выражение </param>
        public static List<DeviceParameter> GetDeviceParametersByDesignerParam(DesignerParamExpression param, DeviceDataHandlerSynchronizer synchronizer)
        {
            var parameters = new List<DeviceParameter>();

            LookUpEditItem[] currentLookUps;
            var paramBase = (DesignerParam) param;
            // The group type chooses which of the synchronizer's reserved postfix lookups supply
            // the linked parameters. For example, TankFuel and VortexFluid both use the level
            // lookups. Any other type leaves the lookups null, so only the start parameter can be
            // returned.
            switch (paramBase.ParamGroupType)
            {
                case ParamGroupType.FreeCalculator:
                    currentLookUps = synchronizer.gfReservedPostfixes;
                    break;
                case ParamGroupType.Sensor:
                    currentLookUps = synchronizer.sensorReservedPostfixes;
                    break;
                case ParamGroupType.Level:
                case ParamGroupType.TankFuel:
                case ParamGroupType.TankVolumeToMass:
                case ParamGroupType.ConsumptionOfTransport:
                case ParamGroupType.VortexFluid:
                    currentLookUps = synchronizer.levelReservedPostfixes;
                    break;
                case ParamGroupType.Tank:
                    currentLookUps = synchronizer.tankReservedPostfixes;
                    break;
                case ParamGroupType.Engine:
                    currentLookUps = synchronizer.engineReservedPostfixes;
                    break;
                default:
                    currentLookUps = null;
                    break;
            }

            DeviceParameter GetDeviceParameter(LookUpEditItem lookUp)
            {
                // Returns the first device parameter whose ParameterGuid equals the lookup's Guid,
                // or null if there is none.
                return synchronizer.grpsAndPrms.OfType<DeviceParameter>().FirstOrDefault(v => lookUp.Guid == v.ParameterGuid);
            }

            // When the start parameter is found, it is always the first entry of the result.
            var initialParam = synchronizer.grpsAndPrms.OfType<DeviceParameter>().FirstOrDefault(v => v.ParameterGuid == param.StartProcGuid);
            if (initialParam != null) parameters.Add(initialParam);

            if (currentLookUps != null)
            {
                var res = currentLookUps
                        .Where(v => v != null)
                        .Select(GetDeviceParameter);
                // Null lookups, lookups with no matching device parameter, and parameters from a
                // global group are all left out.
                parameters.AddRange(res.Where(x => x != null && !x.ParameterGroup.IsGlobalParameter()));
            }
            return parameters;
        }



        private void OnPasteClick(object sender, ItemClickEventArgs e)
        {
            // Passes false as asSameForAllAdaptations to ResolveParamExpression; the settings
            // variant below passes true.
            PasteItems(false);
        }
        private void OnPasteWithSettingsClick(object sender, ItemClickEventArgs e)
        {
            PasteItems(true);
        }

        void PasteItems(bool asSameForAllAdaptations)
        {
            // If nothing is stored under the key, or the stored item has no designer list, the
            // paste ends here.
            var copiedObject = CopyPaste<CopyItem>.Paste(nameof(DesignerParam));
            var copiedExpressions = copiedObject?.ParamsList;
            var copiedDesignerItems = copiedObject?.CopyDesignerItemsList;

            if (copiedDesignerItems == null) return;

            try
            {
                var newParametersList = new List<DesignerParamExpression>();
                foreach (var copiedDesignerItem in copiedDesignerItems)
                {
                    // Each paste works on a clone, not on the stored item itself.
                    var newExpression = copiedDesignerItem.DesignerParam.CloneObject();

                    //ссылки на другие параметры обновляются в ResolveParamExpression
                    ResolveParamExpression(Shell, Synchronizer.grpsAndPrms, designerParams, ref newExpression, copiedDesignerItem.DeviceParameters, asSameForAllAdaptations);

                    // After the loop, currentParamGuid holds the guid of the last pasted
                    // expression.
                    currentParamGuid = newExpression.ParamGuid;

                    newParametersList.Add(newExpression);
                }

                //обновляем guid'ы ссылок в добавляемых параметрах
                foreach (var designerExp in newParametersList)
                {
                    // This pass starts only after every copied item has been resolved and added to
                    // newParametersList. It compares the copied expression list with the current
                    // list of expressions.
                    designerExp.UpdateGuidsAfterPaste(copiedExpressions, designerParams.OfType<DesignerParamExpression>().ToList());
                }
                
                RefreshGlobalParamsList();

                //выделить добавленный параметр
                paramTree.Selection.Clear();
                // New expressions that have no node in the tree are skipped, so the selection may
                // hold fewer nodes than were pasted.
                foreach (var node in newParametersList.Select(newDesignerExp => paramTree.FindNodeByKeyID(newDesignerExp.ParamGuid)).Where(node => node != null))
                {
                    paramTree.Selection.Add(node);
                }

                //нужно, когда мы складываем в виде выражения, а точек ондо
                Synchronizer.designerParamsList = designerParams;
                // Merges the updated designer list into the synchronizer's groups-and-parameters
                // list.
                DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, (AGInterfaces.IAutoGRAPHShell)Shell);

                if (AppStartup.ELForm is ElementsForm elementsForm)
                {
                    var selectedElements = elementsForm.GetSelectedGuids();
                    // lastEventGuid is removed from the selected elements, so it gets no settings
                    // update in this loop.
                    selectedElements.Remove(lastEventGuid);

                    foreach (var elementGuid in selectedElements)
                    {
                        // An element without these settings is skipped. The settings are cloned,
                        // edited, and written back with SetMySettings.
                        var settings = ((AGInterfaces.IAutoGRAPHShell)Shell).GetMySettings(SettingsType.ApproximTrackSettings, ElementType.Adaptation, elementGuid);
                        if (settings == null) continue;

                        settings = settings.CloneObject();
                        var calcPrmsSetting = settings.OfType<CalcPrmsSettings>().FirstOrDefault(); //ведь мы получаем настройки, имеющие type == Own
                        if (calcPrmsSetting == null) continue;

                        // CorrByPrms settings are read with Grouping inheritance and passed to
                        // createValuators. The element is skipped if they are missing.
                        var corrByPrms = ((AGInterfaces.IAutoGRAPHShell)Shell).GetMySettings(SettingsType.ApproximTrackSettings, ElementType.Adaptation, elementGuid, InheritType.Grouping).OfType<CorrByPrmsSettings>().FirstOrDefault();
                        if (corrByPrms == null) continue;

                        // A working list of the element's parameters. It is merged with the pasted
                        // expressions and then written back as an array.
                        var tempParameters = calcPrmsSetting.parameters.ToList();
                        var tempDesignerParams = new List<DesignerParamExpression>();
                        foreach (var copiedDesignerItem in copiedDesignerItems)
                        {
                            var newExpression = copiedDesignerItem.DesignerParam.CloneObject();
                            // The same resolve step as the main paste, but run against this
                            // element's own parameters and designer list.
                            ResolveParamExpression(Shell, tempParameters, calcPrmsSetting.designerParamsList, ref newExpression, copiedDesignerItem.DeviceParameters, asSameForAllAdaptations);
                            tempDesignerParams.Add(newExpression);
                        }
                        //обновляем guid'ы ссылок в добавляемых параметрах
                        foreach (var designerExp in tempDesignerParams)
                        {
                            designerExp.UpdateGuidsAfterPaste(copiedExpressions, calcPrmsSetting.designerParamsList.OfType<DesignerParamExpression>().ToList());
                        }

                        DeviceDataHandlerSynchronizer.mergeLists(calcPrmsSetting.designerParamsList, tempParameters, (AGInterfaces.IAutoGRAPHShell)Shell);
                        calcPrmsSetting.parameters = tempParameters.ToArray();
                        // The valuators are rebuilt from the updated parameters before the
                        // settings are saved.
                        calcPrmsSetting.createValuators(null, corrByPrms, false, null, true, false, false);

                        ((AGInterfaces.IAutoGRAPHShell)Shell).SetMySettings(settings, SettingsType.ApproximTrackSettings, ElementType.Adaptation, elementGuid);
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }
    }
}
