/*
 * Property-editor event handlers of the designer panel: each resolves the focused node of
 * paramTree to its designer parameter and writes the edit back onto that parameter, mostly only
 * when it is a DesignerParamExpression. Edits that change names or order are pushed to the
 * Synchronizer by assigning designerParams to it and calling mergeLists, so its
 * groups-and-parameters list follows the designer list. Multi-language captions (units, ordinate,
 * description) are edited in a modal ConstructorEditCaptionForm and stored only when the form
 * reports a change. While a field is refilled, its EditValueChanged handler is detached so the
 * refill is not taken as a user edit. Name input is limited to letters, digits and underscore.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DataInputOutput;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Iterfaces;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using AutoGRAPHShell.UI.Interfaces;
using AutoGRAPHShell.UI.Modules.DataInputOutput;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DryIoc;
using TKCommon;
using TKCommon.SystemConfiguration;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : ModuleControl, IWebLookups
    {
        /// <summary>
        /// Перемещение параметра на место следующего параметра той же группы.
        /// </summary>
        private void ReorderParameters()
        {
            var currentDesignerParam = this.GetParamByNode(this.paramTree.FocusedNode);
            // Only parameters that belong to a group can be moved; ungrouped ones are left in
            // place.
            if (currentDesignerParam.ParamGroupType == ParamGroupType.None)
                return;
            if (!(currentDesignerParam is DesignerParamExpression))
                return;
            // FindIndex starts just after the current parameter and stops at the first one with
            // the same group type, so the move is one step forward within the group. Example:
            // [A(g1), B(g2), C(g1)] with A focused gives searchedIndex 0; B is skipped and C gives
            // counterParam 2.
            var searchedIndex = this.designerParams.IndexOf(currentDesignerParam);
            var counterParam = this.designerParams.FindIndex(this.designerParams.IndexOf(currentDesignerParam) + 1,
                param => param.ParamGroupType == currentDesignerParam.ParamGroupType);
            if (counterParam == -1)
                return;
            var foundParam = this.designerParams[counterParam];
            if (!(foundParam is DesignerParamExpression))
                return;
            // Detached so the focus changes made during the swap do not run the focus handler; it
            // is attached again at the end.
            this.paramTree.FocusedNodeChanged -= this.OnParamTreeFocusedNodeChanged;
            // Swap trace for the example: removing A gives [B, C], removing C gives [B], inserting
            // C at 0 gives [C, B], inserting A at 2 gives [C, B, A]. Index counterParam is still
            // valid for the last insert because searchedIndex is smaller and the list is one short
            // at that point.
            this.designerParams.Remove(currentDesignerParam);
            this.designerParams.Remove(foundParam);
            this.designerParams.Insert(searchedIndex, foundParam);
            this.designerParams.Insert(counterParam, currentDesignerParam);
            // The node is found again by the parameter's guid and refocused, so the moved
            // parameter stays selected.
            this.currentParamGuid = currentDesignerParam.ParamGuid;
            var currentNode = this.paramTree.FindNodeByKeyID(this.currentParamGuid);
            this.paramTree.SetNodeIndex(currentNode, this.paramTree.GetNodeIndex(currentNode));
            this.paramTree.FocusedNode = currentNode;
            // The new order is handed to the synchronizer and merged into its
            // groups-and-parameters list.
            this.Synchronizer.designerParamsList = this.designerParams;
            DeviceDataHandlerSynchronizer.mergeLists(this.Synchronizer.designerParamsList,
                this.Synchronizer.grpsAndPrms, (AGInterfaces.IAutoGRAPHShell) this.Shell);
            this.paramTree.FocusedNodeChanged += this.OnParamTreeFocusedNodeChanged;
        }

        /// <summary>
        /// Applies the wizard settings for the focused node, then, for expression parameters only,
        /// shows every parameter kind in one message box. Aggregate starts from an empty string and
        /// appends each kind's string form with no separator, so an empty result shows an empty
        /// box.
        /// </summary>
        private void ShowParameterKinds(object sender, EventArgs e)
        {
            this.ApplyWizardSettings(this.paramTree.FocusedNode);
            var selectedNode = this.GetParamByNode(this.paramTree.FocusedNode);
            if (!(selectedNode is DesignerParamExpression))
                return;
            var dictOfPram = (selectedNode as DesignerParamExpression)
                .GetParameterKind(this.designerParams, (AGInterfaces.IAutoGRAPHShell) this.Shell,
                    new List<BasicSettings>());
            var imputParamted = string.Empty;
            XtraMessageBox.Show(dictOfPram.Aggregate(imputParamted,
                (current, parameterKind) => current + parameterKind));
        }

        /// <summary>
        /// Покраска задних фонов ячеек.
        /// </summary>
        private void CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            var currentColumn = e.Column;
            var specificColumn = this.expressionColumn;
            // Only cells of the expression column are tinted.
            if (currentColumn != specificColumn)
                return;
            var currentNode = e.Node;
            if (currentNode == null)
                return;
            var foundItemColor =
                Color.FromArgb(this.GetParamByNode(e.Node).GraphColor);
            // A colour with zero alpha, for example GraphColor 0, leaves the default background.
            if (foundItemColor.A == 0)
                return;
            // Keeps the parameter's RGB but sets alpha to 50 of 255. Example: opaque red
            // 0xFFFF0000 becomes ARGB(50, 255, 0, 0).
            e.Appearance.BackColor = Color.FromArgb(50, foundItemColor);
            e.Appearance.BackColor2 = Color.Transparent;
        }

        /// <summary>
        /// Обработчик выхода из текстовых полей.
        /// </summary>
        private void ValidateNameEdit(object sender, CancelEventArgs e)
        {
            // An empty name keeps focus in the field with an error. The check reads nameEdit
            // whichever editor raised the event.
            if (string.IsNullOrEmpty(this.nameEdit.Text))
            {
                this.nameEdit.ErrorText = this.str_FieldIsEmpty;
                e.Cancel = true;
                return;
            }

            var designerParamExpr = this.GetParamByNode(this.paramTree.FocusedNode) as
                DesignerParamExpression;
            if (designerParamExpr != null)
            {
                // A non-empty result from checkParameterName is an error message; it is shown on
                // the field and focus stays there.
                string result = this.Synchronizer.checkParameterName(designerParamExpr.ParamField, this.nameEdit.Text,
                    designerParamExpr.ParamGroupType, DevPrmsType.Real);
                if (!string.IsNullOrEmpty(result))
                {
                    this.nameEdit.ErrorText = result;
                    e.Cancel = true;
                    return;
                }
            }

            var selectedNode = this.GetParamByNode(this.paramTree.FocusedNode) as DesignerParamExpression;
            if (selectedNode is null)
                return;
            // One handler serves both the description and the name editors, told apart by sender.
            if (sender == this.descriptionEdit)
            {
                selectedNode.ParamDescription = this.descriptionEdit.Text;
            }
            else if (sender == this.nameEdit)
            {
                // Driving-quality settings refer to parameters by name, so they are updated while
                // ParamField still holds the old name.
                var designerParamDrivingExpr =
                    this.designerParams.GetCommonExpressionByChildType(CommonChildType.DrivingQuality) as
                        DesignerParamExpression;
                if (designerParamDrivingExpr != null)
                {
                    if (designerParamDrivingExpr.Settings is DrivingQualitySettings drivingSettings)
                        drivingSettings.UpdateSettingsAfterParameterRename(selectedNode.ParamField, this.nameEdit.Text);
                }

                // The old name is passed before ParamField is overwritten on the next line.
                // Swapping these steps would send the new name twice.
                DeviceDataHandlerSynchronizer.RenameParameters(selectedNode.ParamField, this.nameEdit.Text,
                    this.Synchronizer.grpsAndPrms, selectedNode.ParamGroupType);
                selectedNode.ParamField = this.nameEdit.Text;
            }

            // Refreshes the row with the new text and merges the changed list into the
            // synchronizer.
            this.paramTree.RefreshNode(this.paramTree.FocusedNode);
            this.Synchronizer.designerParamsList = this.designerParams;
            DeviceDataHandlerSynchronizer.mergeLists(this.Synchronizer.designerParamsList,
                this.Synchronizer.grpsAndPrms, (AGInterfaces.IAutoGRAPHShell) this.Shell);
        }

        private void EditUnitsCaption(object sender, ButtonPressedEventArgs e)
        {
            var selectedNode =
                this.GetParamByNode(this.paramTree.FocusedNode) as DesignerParamExpression;
            if (selectedNode is null)
                return;
            // Loads the stored units into a multi-language caption and edits it in a modal form.
            var dmc = new DeviceMultiCaption(string.Empty);
            dmc.LoadMultiCaption(selectedNode.Units);
            var constructorForm = new ConstructorEditCaptionForm();
            constructorForm.RightToLeft = this.RightToLeft;
            constructorForm.TranslateForm();
            constructorForm.multiCaption = dmc;
            constructorForm.ShowDialog(this);
            constructorForm.Dispose();
            // A closed or unchanged form leaves Units untouched.
            if (!constructorForm.modified)
                return;
            selectedNode.Units = dmc.CreateStore();
            // The caption for the current locale, with an empty default, is shown without firing
            // OnUnitsCaptionChanged.
            this.formulaEdit.EditValueChanged -= this.OnUnitsCaptionChanged;
            this.formulaEdit.EditValue =
                selectedNode.Units.get(string.Empty, GlobalSettings.Container.Resolve<ILocale>().Locale);
            this.formulaEdit.EditValueChanged += this.OnUnitsCaptionChanged;
        }

        private void OnUnitsCaptionChanged(object sender, EventArgs e)
        {
            var selectedNode =
                this.GetParamByNode(this.paramTree.FocusedNode) as DesignerParamExpression;
            if (selectedNode is null)
                return;
            // A null value is ignored. Typed text goes to UnitsCaption, apart from the
            // multi-language Units store.
            if (this.formulaEdit.EditValue is null)
                return;
            selectedNode.UnitsCaption = this.formulaEdit.EditValue.ToString();
        }

        private void EditOrdinateCaption(object sender, ButtonPressedEventArgs e)
        {
            var selectedNode =
                this.GetParamByNode(this.paramTree.FocusedNode) as DesignerParamExpression;
            if (selectedNode is null)
                return;
            // Same flow as the units editor, applied to the ordinate caption and expressionEdit.
            var dmc = new DeviceMultiCaption(string.Empty);
            dmc.LoadMultiCaption(selectedNode.Ordinate);
            var constructorForm = new ConstructorEditCaptionForm();
            constructorForm.RightToLeft = this.RightToLeft;
            constructorForm.TranslateForm();
            constructorForm.multiCaption = dmc;
            constructorForm.ShowDialog(this);
            constructorForm.Dispose();
            if (!constructorForm.modified)
                return;
            selectedNode.Ordinate = dmc.CreateStore();
            this.expressionEdit.EditValueChanged -= this.OnOrdinateCaptionChanged;
            this.expressionEdit.EditValue =
                selectedNode.Ordinate.get(string.Empty, GlobalSettings.Container.Resolve<ILocale>().Locale);
            this.expressionEdit.EditValueChanged += this.OnOrdinateCaptionChanged;
        }

        private void OnOrdinateCaptionChanged(object sender, EventArgs e)
        {
            var selectedNode =
                this.GetParamByNode(this.paramTree.FocusedNode) as DesignerParamExpression;
            if (selectedNode is null)
                return;
            // A null value is ignored. Typed text goes to OrdinateCaption, not to the Ordinate
            // store.
            if (this.expressionEdit.EditValue is null)
                return;
            selectedNode.OrdinateCaption = this.expressionEdit.EditValue.ToString();
        }

        private void EditParamDescription(object sender, ButtonPressedEventArgs e)
        {
            var selectedNode =
                this.GetParamByNode(this.paramTree.FocusedNode) as DesignerParamExpression;
            if (selectedNode is null)
                return;
            // ParamField is the default caption, so a description with no translation falls back
            // to the parameter name, also when shown at the refill below.
            var dmc = new DeviceMultiCaption(selectedNode.ParamField);
            dmc.LoadMultiCaption(selectedNode.Description);
            var constructorForm = new ConstructorEditCaptionForm();
            constructorForm.RightToLeft = this.RightToLeft;
            constructorForm.TranslateForm();
            constructorForm.multiCaption = dmc;
            constructorForm.ShowDialog(this);
            constructorForm.Dispose();
            if (!constructorForm.modified)
                return;
            selectedNode.Description = dmc.CreateStore();
            this.descriptionEdit.EditValueChanged -= this.OnParamDescriptionChanged;
            this.descriptionEdit.EditValue = selectedNode.Description.get(selectedNode.ParamField,
                GlobalSettings.Container.Resolve<ILocale>().Locale);
            this.descriptionEdit.EditValueChanged += this.OnParamDescriptionChanged;
        }

        private void OnParamDescriptionChanged(object sender, EventArgs e)
        {
            var selectedNode =
                this.GetParamByNode(this.paramTree.FocusedNode) as DesignerParamExpression;
            if (selectedNode is null)
                return;
            // A null value is ignored. Typed text becomes ParamDescription, not the multi-language
            // Description.
            if (this.descriptionEdit.EditValue is null)
                return;
            selectedNode.ParamDescription = this.descriptionEdit.EditValue.ToString();
        }

        private void FilterNameKeyPress(object sender, KeyPressEventArgs e)
        {
            // Control keys such as backspace pass. Any other key that is not a letter, digit or
            // underscore is swallowed, for example '-'.
            e.Handled = !char.IsControl(e.KeyChar) && !char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != '_';
        }

        private void ValidateNewValue(object sender, ChangingEventArgs e)
        {
            // Covers pasted or assigned values that bypass the key filter. A non-string value is
            // rejected, while an empty string passes because All returns true on no characters.
            e.Cancel = !(e.NewValue is String newValue && newValue.All(ch => char.IsLetterOrDigit(ch) || ch == '_'));
        }

        private void OnThicknessChanged(object sender, EventArgs e)
        {
            var selectedNode =
                this.GetParamByNode(this.paramTree.FocusedNode) as DesignerParamExpression;
            if (selectedNode is null)
                return;
            // Changes are ignored while the thickness editor is hidden.
            if (!this.thicknessEdit.Visible)
                return;
            selectedNode.Thickness = (Int32) this.thicknessEdit.Value;
        }
    }
}
