/*
 * Keeps editor groups enabled or disabled to match the parameter focused in the tree. It also
 * edits a parameter's multilingual unit and ordinate captions in a dialog, and copies edits from
 * the totals grid into the bound TotalSettings. The three Update*State methods share one rule: a
 * visible focused node whose tag is a DeviceParameter flagged byDesigner locks that group's
 * checkbox and disables its editors. The caption handlers detach the editor's EditValueChanged
 * handler while writing the localized text back, then reattach it. The combo box list is rebuilt
 * on every popup from designer-flagged leaf parameters.
 */
#region

using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Properties;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Nodes;
using DryIoc;

#endregion

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet :
    ModuleControl,
    IWebLookups
    {
        private void UpdateSecondGroupState()
        {
            // A missing or hidden focused node gives null, and the direct cast throws if the tag
            // is not a DeviceParametersGroup. A group node passes the cast but fails the later `as
            // DeviceParameter`, so isByDesigner is false. Example: a focused group node with
            // SecondCheckEdit checked enables the whole second group.
            var deviceParameter = ParamTree.FocusedNode != null && ParamTree.FocusedNode.Visible
                                      ? (DeviceParametersGroup)ParamTree.FocusedNode.Tag
                                      : null;
            var focusedParameter = deviceParameter as DeviceParameter;
            var isByDesigner = focusedParameter != null && focusedParameter.byDesigner;
            // Inner editors need both conditions, while the checkbox itself depends only on
            // byDesigner.
            var secondGroupEnabled = !isByDesigner && SecondCheckEdit.Checked;
            SecondCheckEdit.Enabled = !isByDesigner;
            SecondLabel.Enabled = secondGroupEnabled;
            SecondSpinEdit.Enabled = secondGroupEnabled;
            ThirdLabel.Enabled = secondGroupEnabled;
            DesignerSecondSpinEdit.Enabled = secondGroupEnabled;
            // FourthCheckEdit follows the checkbox state alone, ignoring byDesigner, so it stays
            // enabled for a designer parameter whenever SecondCheckEdit is checked.
            FourthCheckEdit.Enabled = SecondCheckEdit.Checked;
        }

        private void UpdateDesignerGroupState()
        {
            var deviceParameter = ParamTree.FocusedNode != null && ParamTree.FocusedNode.Visible
                                      ? (DeviceParametersGroup)ParamTree.FocusedNode.Tag
                                      : null;
            var focusedParameter = deviceParameter as DeviceParameter;
            var isByDesigner = focusedParameter != null && focusedParameter.byDesigner;
            var designerGroupEnabled = !isByDesigner && DesignerCheckEdit.Checked;
            // Same rule as the other groups, but no dependent checkbox follows this one.
            DesignerCheckEdit.Enabled = !isByDesigner;
            DesignerLabel.Enabled = designerGroupEnabled;
            DesignerSpinEdit.Enabled = designerGroupEnabled;
        }

        private void UpdateFirstGroupState()
        {
            var deviceParameter = ParamTree.FocusedNode != null && ParamTree.FocusedNode.Visible
                                      ? (DeviceParametersGroup)ParamTree.FocusedNode.Tag
                                      : null;
            var focusedParameter = deviceParameter as DeviceParameter;
            var isByDesigner = focusedParameter != null && focusedParameter.byDesigner;
            var firstGroupEnabled = !isByDesigner && FirstCheckEdit.Checked;
            FirstCheckEdit.Enabled = !isByDesigner;
            FirstLabel.Enabled = firstGroupEnabled;
            FirstSpinEdit.Enabled = firstGroupEnabled;
            // ThirdCheckEdit, like FourthCheckEdit in the second group, depends only on
            // FirstCheckEdit.Checked.
            ThirdCheckEdit.Enabled = FirstCheckEdit.Checked;
        }

        private void OnUnitCaptionButtonPressed(
            object sender,
            ButtonPressedEventArgs e)
        {
            var deviceParameter = GetFocusedParameter();
            var deviceParameter2 = deviceParameter;
            // With no focused parameter the dialog is never shown.
            if (deviceParameter2 == null)
            {
                return;
            }
            // The dialog edits this object in place, and CreateStore reads it back after the
            // dialog closes.
            var deviceMultiCaption = new DeviceMultiCaption(string.Empty);
            deviceMultiCaption.LoadMultiCaption(deviceParameter2.unit);
            var constructorEditCaptionForm = new ConstructorEditCaptionForm
                                             {
                                                 RightToLeft = RightToLeft
                                             };
            TranslateExtendersUi.TranslateForm(constructorEditCaptionForm);
            constructorEditCaptionForm.multiCaption = deviceMultiCaption;
            constructorEditCaptionForm.ShowDialog(this);
            var modified = constructorEditCaptionForm.modified;
            // A dialog closed without changes leaves the parameter's unit untouched.
            if (!modified)
            {
                return;
            }
            deviceParameter2.unit = deviceMultiCaption.CreateStore();
            // Detaching first stops the displayed caption from reaching HandleUnitChanged as
            // though the user had typed it.
            UnitCaptionEdit.EditValueChanged -= HandleUnitChanged;
            // The caption is looked up for the current locale, which is resolved from the scoped
            // DryIoc container.
            UnitCaptionEdit.EditValue = deviceParameter2.unit.@get(string.Empty, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
            UnitCaptionEdit.EditValueChanged += HandleUnitChanged;
            // The title and description handlers are re-run with EventArgs.Empty after the unit
            // changes; the ordinate handler below does not do this.
            HandleTitleChanged(TitleTextEdit, EventArgs.Empty);
            HandleDescriptionChanged(DescriptionTextEdit, EventArgs.Empty);
        }

        private void OnOrdinateCaptionButtonPressed(
            object sender,
            ButtonPressedEventArgs e)
        {
            var deviceParameter = GetFocusedParameter();
            var deviceParameter2 = deviceParameter;
            if (deviceParameter2 == null)
            {
                return;
            }
            var deviceMultiCaption = new DeviceMultiCaption(string.Empty);
            // Same flow as the unit caption, applied to the parameter's ordinate store.
            deviceMultiCaption.LoadMultiCaption(deviceParameter2.ordinate);
            var constructorEditCaptionForm = new ConstructorEditCaptionForm
                                             {
                                                 RightToLeft = RightToLeft
                                             };
            TranslateExtendersUi.TranslateForm(constructorEditCaptionForm);
            constructorEditCaptionForm.multiCaption = deviceMultiCaption;
            constructorEditCaptionForm.ShowDialog(this);
            var modified = constructorEditCaptionForm.modified;
            if (!modified)
            {
                return;
            }
            deviceParameter2.ordinate = deviceMultiCaption.CreateStore();
            OrdinateCaptionEdit.EditValueChanged -= HandleOrdinateChanged;
            OrdinateCaptionEdit.EditValue = deviceParameter2.ordinate.@get(string.Empty, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
            OrdinateCaptionEdit.EditValueChanged += HandleOrdinateChanged;
        }

        private void OnPopupMenuShowing(
            object sender,
            CancelEventArgs e)
        {
            var gridView = (GridView)sender;
            // The context menu is cancelled when the focused cell has no value.
            e.Cancel = gridView.FocusedValue == null;
        }

        private void OnParamCellValueChanged(
            object sender,
            CellValueChangedEventArgs e)
        {
            var gridView = (GridView)sender;
            // Each grid row is expected to be a PrmTotalAddInfo, and the cast throws otherwise.
            var parameterTotalAddInfo = (PrmTotalAddInfo)gridView.GetRow(e.RowHandle);
            var column = e.Column;
            var isTripColumn = column == TripColumn;
            if (isTripColumn)
            {
                // A null Trip marks a row without that option, so only rows that already hold a
                // value accept the checkbox edit; Final is handled the same way.
                if (parameterTotalAddInfo.Trip != null)
                {
                    parameterTotalAddInfo.Trip = (bool)e.Value;
                }
            }
            else
            {
                var isFinalColumn = column == FinalColumn;
                if (isFinalColumn)
                {
                    if (parameterTotalAddInfo.Final != null)
                    {
                        parameterTotalAddInfo.Final = (bool)e.Value;
                    }
                }
                else
                {
                    var isRowColumn = column == RowColumn;
                    if (isRowColumn)
                    {
                        // Row is assigned without a null check, unlike the two flags.
                        parameterTotalAddInfo.Row = (ValueRow)e.Value;
                    }
                }
            }
            ((TotalSettings)TotalSettingsBinding.DataSource).addToTrip = PrimaryTotal;
            ((TotalSettings)TotalSettingsBinding.DataSource).addToFinal = SecondaryTotal;
            ((TotalSettings)TotalSettingsBinding.DataSource).firstValRow = addGridControlArray[0].Row;
            ((TotalSettings)TotalSettingsBinding.DataSource).lastValRow = addGridControlArray[1].Row;
            ((TotalSettings)TotalSettingsBinding.DataSource).diffValRow = addGridControlArray[2].Row;
            // Whatever column changed, the five TotalSettings fields are first rewritten from
            // PrimaryTotal, SecondaryTotal and the Row of the first three addGridControlArray
            // entries (first, last and difference rows). The parent row is then refreshed so its
            // display reflects the edit.
            gridView.RefreshRow(gridView.GetParentRowHandle(e.RowHandle));
        }

        private void OnComboBoxPopulating(
            object sender,
            CancelEventArgs e)
        {
            // The list is cleared and rebuilt on every popup, so it tracks the current tree
            // visibility.
            var items = ((ComboBoxEdit)sender).Properties.Items;
            // BeginUpdate and EndUpdate batch the additions into one refresh.
            items.BeginUpdate();
            items.Clear();
            items.Add(Resources.dopI0);
            items.Add(Resources.Group);
            // Only root nodes and their direct children are scanned, so deeper leaves are skipped.
            // Any visible childless node is cast to DeviceParameter, which throws for an empty
            // group. Example: one root group with two visible leaves, one of them byDesigner,
            // gives 2 fixed items + 2 = 4 items.
            var parameters = from treeListNode in ParamTree.Nodes.Concat(ParamTree.Nodes.SelectMany((TreeListNode x)
                                                                                                    => x.Nodes))
                             where treeListNode.Visible
                             where treeListNode.Nodes.Count == 0
                             select (DeviceParameter)treeListNode.Tag into leafParameter
                             where leafParameter.byDesigner
                             select leafParameter;
            foreach (var deviceParametersGroup in parameters)
            {
                // Each designer parameter adds two prefixed entries, in this order.
                items.Add("Вс." + deviceParametersGroup.name + "]");
                items.Add("Вт. " + deviceParametersGroup.name);
            }
            items.EndUpdate();
        }

        private void OnFocusedRowChanged(
            object sender,
            FocusedRowChangedEventArgs e)
        {
            // Button states are always recomputed from ParamsGridView, whichever view raised the
            // event.
            UpdateButtonStates(ParamsGridView);
        }
    }
}
