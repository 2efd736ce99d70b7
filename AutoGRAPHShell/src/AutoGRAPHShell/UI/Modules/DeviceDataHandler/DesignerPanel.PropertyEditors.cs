/*
 * Holds the event handlers that edit the parameter focused in the designer tree and write the
 * changes back to the shared parameter list. Each handler first maps paramTree's focused node to
 * its parameter and acts only on expression parameters. Edits made through the name, caption and
 * thickness editors go straight onto that parameter. Reordering and renaming then publish
 * designerParams to Synchronizer and merge it with Synchronizer.grpsAndPrms, so both lists stay
 * consistent. Caption dialogs detach the matching change handler while they set the editor text,
 * and re-attach it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DryIoc;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : ModuleControl, IWebLookups
    {
        private void SyncFocusedParam()
        {
            // Moves the focused expression below the next expression of the same group type. Group
            // type 0 is never moved.
            var paramSelectedNode = GetParamFromNode(paramTree.FocusedNode);
            if (paramSelectedNode.ParamGroupType == 0)
            {
                return;
            }

            if (!(paramSelectedNode is DesignerParamExpression))
            {
                return;
            }

            var index = designerParams.IndexOf(paramSelectedNode);
            // The search starts just after the focused item, so num is always greater than index;
            // no later item with the same group type leaves the order unchanged.
            var num = designerParams.FindIndex(designerParams.IndexOf(paramSelectedNode) + 1,
                prm => prm.ParamGroupType == paramSelectedNode.ParamGroupType);
            if (num == -1)
            {
                return;
            }

            var designerParam = designerParams[num];
            if (!(designerParam is DesignerParamExpression))
            {
                return;
            }

            // Focus changes made during the swap must not reach OnFocusedNodeChanged, so it is
            // detached until the end of the method.
            paramTree.FocusedNodeChanged -= OnFocusedNodeChanged;
            // Both items are removed before either is reinserted, so the indexes stay valid and
            // the two trade places. With [A, X, B], index 0 and num 2: removals leave [X],
            // inserting B at 0 gives [B, X], and inserting A at 2 gives [B, X, A].
            designerParams.Remove(paramSelectedNode);
            designerParams.Remove(designerParam);
            designerParams.Insert(index, designerParam);
            designerParams.Insert(num, paramSelectedNode);
            selectedParamGuid = paramSelectedNode.ParamGuid;
            // The node is looked up again by the saved GUID so focus follows the moved parameter.
            var treeListNode = paramTree.FindNodeByKeyID(selectedParamGuid);
            paramTree.SetNodeIndex(treeListNode, paramTree.GetNodeIndex(treeListNode));
            paramTree.FocusedNode = treeListNode;
            // The reordered list is published to the synchronizer and merged with grpsAndPrms, so
            // that list takes on the new order.
            Synchronizer.designerParamsList = designerParams;
            global::AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, (AGInterfaces.IAutoGRAPHShell)Shell);
            paramTree.FocusedNodeChanged += OnFocusedNodeChanged;
        }

        private void ShowParameterKinds(object sender, EventArgs e)
        {
            // Settings are saved before the kinds are computed, so any pending edits on the node
            // are included.
            SaveNodeSettings(paramTree.FocusedNode);
            if (!(GetParamFromNode(paramTree.FocusedNode) is DesignerParamExpression))
                return;
            var designerParamsList = (GetParamFromNode(paramTree.FocusedNode) as DesignerParamExpression).GetParameterKind(designerParams,
                (AGInterfaces.IAutoGRAPHShell)Shell, new List<BasicSettings>());
            var arg = string.Empty;

            // The seed is empty and every kind is prefixed with a separator, so kinds K1 and K2
            // display as ";K1;K2".
            XtraMessageBox.Show(designerParamsList.Aggregate(arg, (text, kind) => text + ";" + kind));
        }

        /// <summary>
        /// Tints only cells in editColumn, using each parameter's graph colour.
        /// </summary>
        private void DrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            var column = e.Column;
            var treeListColumn = editColumn;
            if (!ReferenceEquals(column, treeListColumn))
            {
                return;
            }

            if (e.Node == null)
            {
                return;
            }

            var designerParam = GetParamFromNode(e.Node);
            var color = Color.FromArgb(designerParam.GraphColor);
            // An alpha of zero means no colour has been set, and the cell keeps its default
            // appearance.
            if (color.A == 0)
            {
                return;
            }

            // Keeps the RGB of the graph colour but lowers alpha to 50 of 255; an opaque red, for
            // example, becomes a light red wash.
            e.Appearance.BackColor = Color.FromArgb(50, color);
            e.Appearance.BackColor2 = Color.Transparent;
        }

        private void ValidateName(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The empty check reads nameEdit.Text even when descriptionEdit raised the event, so a
            // blank name blocks both editors.
            var flag = string.IsNullOrEmpty(nameEdit.Text);
            if (flag)
            {
                nameEdit.ErrorText = str_FieldIsEmpty;
                e.Cancel = true;
                return;
            }

            var designerParamExpression = GetParamFromNode(paramTree.FocusedNode) as DesignerParamExpression;
            if (designerParamExpression != null)
            {
                // A non-empty result is treated as the error message for a clashing or invalid
                // name, and it keeps focus in the editor.
                var text = Synchronizer.checkParameterName(designerParamExpression.ParamField, nameEdit.Text, designerParamExpression.ParamGroupType, DevPrmsType.List);
                if (!string.IsNullOrEmpty(text))
                {
                    nameEdit.ErrorText = text;
                    e.Cancel = true;
                    return;
                }
            }

            var designerParam = GetParamFromNode(paramTree.FocusedNode);
            if (!(designerParam is DesignerParamExpression))
            {
                return;
            }

            if (ReferenceEquals(sender, descriptionEdit))
            {
                designerParam.ParamDescription = descriptionEdit.Text;
            }
            else if (ReferenceEquals(sender, nameEdit))
            {
                // Driving-quality settings refer to parameters by name, so they are updated before
                // ParamField changes while the old name can still be matched.
                var designerParam2 = DesignerParamListExtenders.GetCommonExpressionByChildType(designerParams, CommonChildType.SignalQuality);
                if (designerParam2 != null)
                {
                    var drivingQualitySettings = designerParam2.Settings as DrivingQualitySettings;
                    if (drivingQualitySettings != null)
                    {
                        drivingQualitySettings.UpdateSettingsAfterParameterRename(designerParam.ParamField, nameEdit.Text);
                    }
                }

                // References in grpsAndPrms are renamed from the old ParamField, so this call must
                // come before the assignment below.
                global::AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.RenameParameters(designerParam.ParamField, nameEdit.Text, Synchronizer.grpsAndPrms, designerParam.ParamGroupType);
                designerParam.ParamField = nameEdit.Text;
            }

            // The node is redrawn and the lists are merged again so the tree and grpsAndPrms show
            // the new name or description.
            paramTree.RefreshNode(paramTree.FocusedNode);
            Synchronizer.designerParamsList = designerParams;
            global::AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, (AGInterfaces.IAutoGRAPHShell)Shell);
        }

        private void EditUnitsCaption(object sender, ButtonPressedEventArgs e)
        {
            var designerParamExpression = GetParamFromNode(paramTree.FocusedNode) as DesignerParamExpression;
            if (designerParamExpression == null)
            {
                return;
            }

            // Loads Units into a multi-language caption, edits it in a modal dialog, and stores it
            // back only if the dialog reports a change.
            var deviceMultiCaption = new DeviceMultiCaption(string.Empty);
            deviceMultiCaption.LoadMultiCaption(designerParamExpression.Units);
            var constructorEditCaptionForm = new ConstructorEditCaptionForm
            {
                RightToLeft = RightToLeft
            };
            TranslateExtendersUi.TranslateForm(constructorEditCaptionForm);
            constructorEditCaptionForm.multiCaption = deviceMultiCaption;
            constructorEditCaptionForm.ShowDialog(this);
            // The modified flag is read before Dispose, while the form is still valid.
            var modified = constructorEditCaptionForm.modified;
            constructorEditCaptionForm.Dispose();
            if (!modified)
            {
                return;
            }

            designerParamExpression.Units = deviceMultiCaption.CreateStore();
            expressionEdit.EditValueChanged -= OnUnitsCaptionChanged;
            // Shows the caption for the locale resolved from the current container scope, with an
            // empty fallback; Resolve throws if no ILocale is registered. The change handler is
            // detached so setting the text from code does not run OnUnitsCaptionChanged.
            expressionEdit.EditValue = MultiCaptionExtenders.get(designerParamExpression.Units, string.Empty, DryIoc.Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope), IfUnresolved.Throw).Locale);
            expressionEdit.EditValueChanged += OnUnitsCaptionChanged;
        }

        private void OnUnitsCaptionChanged(object sender, EventArgs e)
        {
            var designerParamExpression = GetParamFromNode(paramTree.FocusedNode) as DesignerParamExpression;
            if (designerParamExpression == null)
            {
                return;
            }

            // A null edit value leaves the stored caption unchanged rather than clearing it.
            if (expressionEdit.EditValue != null)
            {
                designerParamExpression.UnitsCaption = expressionEdit.EditValue.ToString();
            }
        }

        private void OnThicknessChanged(object sender, EventArgs e)
        {
            var designerParamExpression = GetParamFromNode(paramTree.FocusedNode) as DesignerParamExpression;
            if (designerParamExpression == null)
            {
                return;
            }

            // A hidden thickness editor does not write its value, so parameters that do not show
            // it keep their stored thickness.
            if (thicknessEdit.Visible)
            {
                designerParamExpression.Thickness = (int)thicknessEdit.Value;
            }
        }

        private void EditOrdinateCaption(object sender, ButtonPressedEventArgs e)
        {
            var designerParamExpression = GetParamFromNode(paramTree.FocusedNode) as DesignerParamExpression;
            if (designerParamExpression == null)
            {
                return;
            }

            // Same dialog flow as EditUnitsCaption, applied to Ordinate and shown through
            // formulaEdit.
            var deviceMultiCaption = new DeviceMultiCaption(string.Empty);
            deviceMultiCaption.LoadMultiCaption(designerParamExpression.Ordinate);
            var constructorEditCaptionForm = new ConstructorEditCaptionForm
            {
                RightToLeft = RightToLeft
            };
            TranslateExtendersUi.TranslateForm(constructorEditCaptionForm);
            constructorEditCaptionForm.multiCaption = deviceMultiCaption;
            constructorEditCaptionForm.ShowDialog(this);
            var modified = constructorEditCaptionForm.modified;
            constructorEditCaptionForm.Dispose();
            if (!modified)
            {
                return;
            }

            designerParamExpression.Ordinate = deviceMultiCaption.CreateStore();
            formulaEdit.EditValueChanged -= OnOrdinateCaptionChanged;
            // OnOrdinateCaptionChanged is detached here, so setting the text from code does not
            // run it.
            formulaEdit.EditValue = MultiCaptionExtenders.get(designerParamExpression.Ordinate, string.Empty, DryIoc.Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope), IfUnresolved.Throw).Locale);
            formulaEdit.EditValueChanged += OnOrdinateCaptionChanged;
        }

        private void OnOrdinateCaptionChanged(object sender, EventArgs e)
        {
            var designerParamExpression = GetParamFromNode(paramTree.FocusedNode) as DesignerParamExpression;
            if (designerParamExpression == null)
            {
                return;
            }

            if (formulaEdit.EditValue != null)
            {
                designerParamExpression.OrdinateCaption = formulaEdit.EditValue.ToString();
            }
        }

        private void EditDescription(object sender, ButtonPressedEventArgs e)
        {
            var designerParam = GetParamFromNode(paramTree.FocusedNode) as DesignerParamExpression;
            if (designerParam == null)
            {
                return;
            }

            // ParamField is passed in as the multi-caption's default text, and later as the
            // fallback when reading it, so a missing translation displays the parameter name.
            var deviceMultiCaption = new DeviceMultiCaption(designerParam.ParamField);
            deviceMultiCaption.LoadMultiCaption(designerParam.Description);
            var constructorEditCaptionForm = new ConstructorEditCaptionForm
            {
                RightToLeft = RightToLeft
            };
            TranslateExtendersUi.TranslateForm(constructorEditCaptionForm);
            constructorEditCaptionForm.multiCaption = deviceMultiCaption;
            constructorEditCaptionForm.ShowDialog(this);
            var modified = constructorEditCaptionForm.modified;
            constructorEditCaptionForm.Dispose();
            if (!modified)
            {
                return;
            }

            designerParam.Description = deviceMultiCaption.CreateStore();
            descriptionEdit.EditValueChanged -= OnDescriptionChanged;
            // OnDescriptionChanged is detached while the localized description is written into
            // descriptionEdit.
            descriptionEdit.EditValue = MultiCaptionExtenders.get(designerParam.Description, designerParam.ParamField, DryIoc.Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope), IfUnresolved.Throw).Locale);
            descriptionEdit.EditValueChanged += OnDescriptionChanged;
        }

        private void OnDescriptionChanged(object sender, EventArgs e)
        {
            var designerParam = GetParamFromNode(paramTree.FocusedNode) as DesignerParamExpression;
            if (designerParam == null)
            {
                return;
            }

            if (descriptionEdit.EditValue != null)
            {
                designerParam.ParamDescription = descriptionEdit.EditValue.ToString();
            }
        }

        /// <summary>
        /// Filters typed keys: control keys, letters, digits and '_' pass, and any other character,
        /// such as '-', is dropped.
        /// </summary>
        private void OnNameKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsLetterOrDigit(e.KeyChar))
            {
                e.Handled = e.KeyChar != '_';
            }
            else
            {
                e.Handled = false;
            }
        }

        private void OnNameChanging(object sender, ChangingEventArgs e)
        {
            var text = e.NewValue as string;
            // Also catches pasted text, which skips KeyPress. An empty string passes here because
            // All is true on an empty sequence; ValidateName rejects it later.
            e.Cancel = text == null || !text.All(ch => char.IsLetterOrDigit(ch) || ch == '_');
        }
    }
}
