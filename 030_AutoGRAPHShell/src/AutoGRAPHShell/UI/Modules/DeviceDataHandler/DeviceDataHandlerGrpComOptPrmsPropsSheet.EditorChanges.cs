/*
 * Handles the change events of this property sheet's editors. Most handlers fetch the parameter on
 * the focused tree node and copy one editor's value into one of its fields, doing nothing when a
 * group or no node is focused. ApplyGroupExpressions runs after a name edit in the tree. It
 * rewrites expressions in other parameters that used the old group name, then refreshes the bound
 * lists. It depends on originalGroupName having been stored before the edit. ValidateGroupName
 * checks a group's name against the other top-level groups before storing it.
 */
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    using AGInterfaces;
    using AGInterfaces.UI;
    using AutoGRAPHShell;
    using AutoGRAPHShell.Classes;
    using AutoGRAPHShell.Modules.DeviceDataHandler;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using DryIoc;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;

    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
    {
        /// <summary>
        /// Acts only when an old name was stored, the event has a node and the name column is
        /// focused. originalGroupName is cleared at the end on every path, so a later edit never
        /// reuses a stale old name.
        /// </summary>
        private void ApplyGroupExpressions(object e, CellValueChangedEventArgs f)
        {
            if ((this.originalGroupName != null) && (f.Node != null) && (this.ParamTree.FocusedColumn == this.nameColumn))
            {
                DeviceParameter tag = f.Node.Tag as DeviceParameter;
                if (tag != null)
                {
                    // Collects the top-level nodes and their direct children only, not deeper
                    // levels, and keeps those whose tag is a DeviceParameter.
                    IEnumerable<TreeListNode> nodes = this.ParamTree.Nodes.Concat(this.ParamTree.Nodes.SelectMany(node => node.Nodes)).Where(node => node.Tag is DeviceParameter);
                    // A renamed Tabular parameter leaves Graphical parameters untouched, and a
                    // Graphical one leaves Tabular parameters untouched. For any other list type,
                    // every collected node is rewritten.
                    switch (tag.list)
                    {
                        case DevPrmsType.Tabular:
                            nodes = nodes.Where(node => ((DeviceParameter) node.Tag).list != DevPrmsType.Graphical);
                            break;
                        case DevPrmsType.Graphical:
                            nodes = nodes.Where(node => ((DeviceParameter) node.Tag).list != DevPrmsType.Tabular);
                            break;
                    }

                    // BeginUpdate suppresses tree redraws while many expression cells change; the
                    // matching EndUpdate comes after both rewrite passes.
                    this.ParamTree.BeginUpdate();
                    foreach (string str in DeviceDataHandler.tabularClassesNames)
                    {
                        // For class name C, the pattern matches references to C with the old group
                        // name. They are replaced with C, the group-name delimiter and the new
                        // name read from the renamed node.
                        Regex pattern = CalcPrmsSettings.createMatchRegex(str, this.originalGroupName);
                        foreach (TreeListNode node in nodes)
                        {
                            DeviceParameter param = (DeviceParameter) node.Tag;
                            param.replaceExpressions(pattern, string.Format("{0}{1}{2}", str, OptPrmsCalcTemplate.cls_GroupNameDelimiter, ((DeviceParametersGroup) tag).name));
                            // The cell is reloaded from param.expression so the tree shows the
                            // rewritten text.
                            node.SetValue(this.expressionColumn, param.expression);
                        }
                    }
                    // The second pass uses a separate list of class names and skips Multineighbor
                    // parameters, which the first pass still rewrites.
                    foreach (string str in DeviceDataHandler.usingClassesNames)
                    {
                        Regex pattern = CalcPrmsSettings.createMatchRegex(str, this.originalGroupName);
                        foreach (TreeListNode node in nodes)
                        {
                            DeviceParameter param = (DeviceParameter) node.Tag;
                            if (param.list != DevPrmsType.Multineighbor)
                            {
                                param.replaceExpressions(pattern, string.Format("{0}{1}{2}", str, OptPrmsCalcTemplate.cls_GroupNameDelimiter, ((DeviceParametersGroup) tag).name));
                                node.SetValue(this.expressionColumn, param.expression);
                            }
                        }
                    }
                    this.ParamTree.EndUpdate();
                    // Only an Average or Boolean parameter in a Sequence or Multineighbor list
                    // passes the rename to the DrivingQualitySettings of the common Drive
                    // expression. The step is skipped when that expression or its settings of that
                    // type is absent.
                    if ((tag.returnType == ReturnType.ERT_Average) || (tag.returnType == ReturnType.ERT_Boolean))
                    {
                        if ((tag.list == DevPrmsType.Sequence) || (tag.list == DevPrmsType.Multineighbor))
                        {
                            DesignerParamExpression expression = this.Synchronizer.designerParamsList.GetCommonExpressionByChildType(CommonChildType.Drive);
                            if (expression != null)
                            {
                                DrivingQualitySettings settings = expression.Settings as DrivingQualitySettings;
                                if (settings != null)
                                {
                                    settings.UpdateSettingsAfterParameterRename(this.originalGroupName, ((DeviceParametersGroup) tag).name);
                                }
                            }
                        }
                    }
                    // The binding sources are reset so every bound list re-reads the renamed
                    // values before the focused node is validated again.
                    this.totalsBindingSource.ResetBindings(false);
                    this.ColumnsBindingSource.ResetBindings(false);
                    this.GroupsBindingSource.ResetBindings(false);
                    this.ParamsBindingSource.ResetBindings(false);
                    this.ValidateFocusedNode();
                }
            }
            this.originalGroupName = null;
        }

        /// <summary>
        /// GetFocusedParameter returns null for groups and for an empty focus, so this handler and
        /// the ones like it ignore those cases.
        /// </summary>
        private void OnValueRowChanged(object e, EventArgs f)
        {
            DeviceParameter tag = this.GetFocusedParameter();
            if (tag == null)
            {
                return;
            }
            tag.row = (ValueRow) this.ValueRowEdit.EditValue;
        }

        private void OnTotalValueTypeChanged(object e, EventArgs f)
        {
            DeviceParameter tag = this.GetFocusedParameter();
            if (tag == null)
            {
                return;
            }
            tag.totalValueType = (TotalValueType) this.TotalValueTypeEdit.EditValue;
        }

        /// <summary>
        /// The unit caption is created on first use and filled with the sender's text under the
        /// current locale. That locale is resolved from the container's current scope, and
        /// resolving it throws if ILocale is not registered.
        /// </summary>
        private void OnUnitChanged(object e, EventArgs f)
        {
            DeviceParameter tag = this.GetFocusedParameter();
            if (tag == null)
            {
                return;
            }
            if (tag.unit == null)
            {
                tag.unit = new StoreMultiCaption();
            }
            tag.unit.@set(string.Empty, ((ButtonEdit) e).Text, DryIoc.Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope), IfUnresolved.Throw).Locale);
            // Once the unit caption becomes empty it is set to null, so no empty caption object
            // stays on the parameter.
            if (tag.unit.IsEmpty())
            {
                tag.unit = null;
            }
            // Both caption handlers are run again with their editors' current text after every
            // unit change.
            this.OnCaptionFirstChanged(this.textEditCaptionFirst, EventArgs.Empty);
            this.OnCaptionSecondChanged(this.textEditCaptionSecond, EventArgs.Empty);
        }

        /// <summary>
        /// Changing the return type also refills the format choices with the names stored for that
        /// type.
        /// </summary>
        private void OnReturnTypeChanged(object e, EventArgs f)
        {
            DeviceParameter tag = this.GetFocusedParameter();
            if (tag != null)
            {
                tag.returnType = (ReturnType) this.ReturnTypeEdit.EditValue;
                this.FillFormatItems(tag.returnType);
            }
        }

        /// <summary>
        /// The list is always cleared first, so a return type with no entry in returnTypeParamNames
        /// leaves the format list empty.
        /// </summary>
        private void FillFormatItems(ReturnType e)
        {
            string[] strArray;
            this.ClearFormatItems();
            if (this.returnTypeParamNames.TryGetValue(e, out strArray))
            {
                object[] items = strArray;
                this.FormatEdit.Properties.Items.AddRange(items);
            }
        }

        private void ClearFormatItems()
        {
            this.FormatEdit.Properties.Items.Clear();
        }

        private void OnFormatChanged(object e, EventArgs f)
        {
            DeviceParameter tag = this.GetFocusedParameter();
            if (tag != null)
            {
                tag.format = this.FormatEdit.EditValue.ToString();
            }
        }

        private void OnColumnWidthChanged(object e, EventArgs f)
        {
            DeviceParameter tag = this.GetFocusedParameter();
            if (tag != null)
            {
                tag.columnWidth = (int) this.ColumnWidthEdit.Value;
            }
        }

        private void OnLineThicknessChanged(object e, EventArgs f)
        {
            DeviceParameter tag = this.GetFocusedParameter();
            if (tag != null)
            {
                tag.lineThickness = (int) this.LineThicknessEdit.Value;
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one works on any focused group, not only on parameters.
        /// It casts the tag directly and redraws the focused node's caption cell after storing the
        /// color.
        /// </summary>
        private void OnGraphColorChanged(object e, EventArgs f)
        {
            if (this.ParamTree.FocusedNode == null)
            {
                return;
            }
            ((DeviceParametersGroup) this.ParamTree.FocusedNode.Tag).graphColor = (int) this.GraphColorEdit.EditValue;
            this.ParamTree.RefreshCell(this.ParamTree.FocusedNode, this.captionColumn);
        }

        /// <summary>
        /// Follows the same pattern as OnUnitChanged. It creates the ordinate caption on first use,
        /// stores the text for the current locale and drops the caption when it is empty, but it
        /// does not re-run the caption handlers.
        /// </summary>
        private void OnOrdinateChanged(object e, EventArgs f)
        {
            DeviceParameter tag = this.GetFocusedParameter();
            if (tag == null)
            {
                return;
            }
            if (tag.ordinate == null)
            {
                tag.ordinate = new StoreMultiCaption();
            }
            tag.ordinate.@set(string.Empty, ((ButtonEdit) e).Text, DryIoc.Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope), IfUnresolved.Throw).Locale);
            if (tag.ordinate.IsEmpty())
            {
                tag.ordinate = null;
            }
        }

        /// <summary>
        /// Validation applies only to group nodes; a focused parameter returns at once without
        /// cancelling. A failed check sets Cancel and puts an error text on GroupNameEdit, so the
        /// editor keeps focus and the name is not stored.
        /// </summary>
        private void ValidateGroupName(object e, CancelEventArgs f)
        {
            TreeListNode focusedNode = this.ParamTree.FocusedNode;
            if (focusedNode == null)
            {
                return;
            }
            DeviceParametersGroup tag = (DeviceParametersGroup) this.ParamTree.FocusedNode.Tag;
            DeviceParameter parameter = tag as DeviceParameter;
            if (parameter != null)
            {
                return;
            }
            string newName = ((TextEdit) e).Text;
            if (!DeviceParametersGroup.checkParameterName(newName))
            {
                f.Cancel = true;
                this.GroupNameEdit.ErrorText = str_InvalidGroupNameError;
                return;
            }
            // Only top-level nodes are compared, parameters are excluded, and the group itself is
            // skipped. Keeping a group's current name therefore passes, but a name already used by
            // another top-level group is rejected.
            if (this.ParamTree.Nodes.Select<TreeListNode, DeviceParametersGroup>(node => (DeviceParametersGroup) node.Tag).Where<DeviceParametersGroup>(group => (group != null) && !(group is DeviceParameter)).Any<DeviceParametersGroup>(group => (group != tag) && (group.name == newName)))
            {
                f.Cancel = true;
                this.GroupNameEdit.ErrorText = str_SameGroupNameError;
                return;
            }
            // Once both checks pass, the name is stored and the caption cell is reloaded from
            // tag.caption.
            tag.name = ((TextEdit) e).Text;
            this.ParamTree.FocusedNode.SetValue(this.captionColumn, tag.caption);
        }

        private void OnHorizontalAlignChanged(object e, EventArgs f)
        {
            DeviceParameter tag = this.GetFocusedParameter();
            if (tag != null)
            {
                tag.hAlignment = (HAlignment) this.HorizontalAlignEdit.EditValue;
            }
        }

        /// <summary>
        /// A null EditValue is skipped, because unboxing null to the enum would throw.
        /// </summary>
        private void OnKindChanged(object e, EventArgs f)
        {
            DeviceParameter tag = this.GetFocusedParameter();
            if (((tag != null) && (this.KindEdit.EditValue != null)))
            {
                tag.kind = (DeviceParameterKind) this.KindEdit.EditValue;
            }
        }

        private void OnPackageUpdateChanged(object e, EventArgs f)
        {
            DeviceParameter tag = this.GetFocusedParameter();
            if (tag != null)
            {
                tag.packageUpdate = (PackageUpdate) this.PackageUpdateEdit.EditValue;
            }
        }

        /// <summary>
        /// Returns null both when no node is focused and when the focused node's tag is not a
        /// DeviceParameter, for example when it is a plain group.
        /// </summary>
        private DeviceParameter GetFocusedParameter()
        {
            if (this.ParamTree.FocusedNode == null)
            {
                return null;
            }
            return (this.ParamTree.FocusedNode.Tag as DeviceParameter);
        }
    }
}
