/*
 * Event handlers for the parameter property sheet, each copying an editor's new value into the
 * parameter or group stored in the focused tree node's Tag. Most handlers look up the target
 * through GetFocusedParameter and do nothing when a group or no node is focused. Renaming a node
 * in the name column rewrites the old name inside other parameters' expressions and
 * driving-quality settings. That rewrite needs OriginalGroupName to be set before the cell
 * changes, and the handler clears it afterwards. Group names are checked for validity and
 * uniqueness before they are stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DryIoc;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using System.Text.RegularExpressions;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler {
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet: ModuleControl, IWebLookups {
    
        /// <summary>
        /// Rewrites references only when OriginalGroupName holds the name from before the edit, the
        /// changed node exists, the name column is focused and the node is a parameter; otherwise
        /// it just clears OriginalGroupName at the end.
        /// </summary>
        void HandleParameterCellChanged(object e, CellValueChangedEventArgs f) {
            
            if(OriginalGroupName!=null) {
                if(f.Node!=null) {
                    if(this.ParamTree.FocusedColumn==this.nameColumn) {
                        DeviceParameter p=f.Node.Tag as DeviceParameter;
                        if(p!=null) {
                            
                            // Covers top-level nodes and their direct children only; deeper nodes
                            // are not searched. The query is lazy, so it is evaluated again by
                            // every loop below.
                            IEnumerable<TreeListNode> i=ParamTree.Nodes
                                .Concat(ParamTree.Nodes.SelectMany(n => n.Nodes))
                                .Where(n => ((n.Tag) is DeviceParameter));
                            
                            // Parameters of the groupLastValue or groupMoment list only have
                            // references rewritten in parameters of that same list; for any other
                            // list type, every collected parameter is searched.
                            switch(p.list) {
                                case DevPrmsType.groupLastValue:
                                    i=i.Where(n => ((DeviceParameter)n.Tag).list==DevPrmsType.groupLastValue);
                                    break;
                                case DevPrmsType.groupMoment:
                                    i=i.Where(n => ((DeviceParameter)n.Tag).list==DevPrmsType.groupMoment);
                                    break;
                            }
                            
                            // Suspends redrawing while many expression cells are set, until
                            // EndUpdate below.
                            ParamTree.BeginUpdate();
                            
                            // For each tabular class name, a regex built from that class and the
                            // old name finds its references, and they are replaced with class
                            // name, separator and new name. The expression cell is then refreshed
                            // from the parameter.
                            foreach(string x in AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandler.tabularClassesNames) {
                                Regex m=CalcPrmsSettings.createMatchRegex(x, OriginalGroupName);
                                foreach(TreeListNode t in i) {
                                    DeviceParameter r=(DeviceParameter)t.Tag;
                                    // The cast works because DeviceParameter derives from
                                    // DeviceParametersGroup, which owns name.
                                    r.replaceExpressions(m, x+AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandler.seperator+((DeviceParametersGroup)p).name);
                                    t.SetValue(expressionColumn, r.expression);
                                }
                            }
                            
                            // Same rewrite for the using-class names, but tabular parameters are
                            // skipped, so they only get the tabular-class rewrite above.
                            foreach(string x in AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandler.usingClassesNames) {
                                Regex m=CalcPrmsSettings.createMatchRegex(x, OriginalGroupName);
                                foreach(TreeListNode t in i) {
                                    DeviceParameter j=(DeviceParameter)t.Tag;
                                    if(j.list==DevPrmsType.tabular) continue;
                                    j.replaceExpressions(m, x+AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandler.seperator+((DeviceParametersGroup)p).name);
                                    t.SetValue(expressionColumn, j.expression);
                                }
                            }
                            
                            ParamTree.EndUpdate();
                            
                            // Driving-quality settings keep their own reference to the parameter,
                            // so they are renamed too, but only for common or tabular parameters
                            // with a driving-quality return type.
                            if(p.returnType==ReturnType.drivingQuality||p.returnType==ReturnType.drivingQualityIndicator) {
                                if(p.list==DevPrmsType.common||p.list==DevPrmsType.tabular) {
                                    DesignerParamExpression a=Synchronizer.designerParamsList.GetCommonExpressionByChildType(CommonChildType.DrivingQuality);
                                    if(a!=null) {
                                        var o=a.Settings as DrivingQualitySettings;
                                        if(o!=null) o.UpdateSettingsAfterParameterRename(OriginalGroupName, ((DeviceParametersGroup)p).name);
                                    }
                                }
                            }
                            
                            // Resets every binding source so bound editors reread the changed
                            // objects before the focused node is validated.
                            TotalSettingsBinding.ResetBindings(false);
                            ExpressionBindingSource.ResetBindings(false);
                            GroupBindingSource.ResetBindings(false);
                            ParameterBindingSource.ResetBindings(false);
                            ValidateFocusedNode();
                            
                        }
                    }
                }
            }
            // Cleared on every path so a later, unrelated cell change cannot reuse a stale old
            // name.
            OriginalGroupName=null;
        }
    
        void HandleRowChanged(object e, EventArgs f) {
            DeviceParameter t=GetFocusedParameter();
            if(t==null) return;
            
            // Unboxes EditValue directly; a null or differently typed value throws.
            t.row=(ValueRow)RowEdit.EditValue;
        }
    
        void HandleTotalValueTypeChanged(object e, EventArgs f) {
            DeviceParameter t=GetFocusedParameter();
            if(t==null) return;
            
            t.totalValueType=(TotalValueType)TotalValueTypeEdit.EditValue;
        }
    
        void HandleUnitChanged(object e, EventArgs f) {
            DeviceParameter t=GetFocusedParameter();
            if(t==null) return;
            
            // The unit caption is created on demand and stored under the current locale from the
            // container, which throws if ILocale cannot be resolved. If it ends up empty it is set
            // back to null.
            if(t.unit==null) t.unit=new StoreMultiCaption();
            t.unit.set(string.Empty, ((ButtonEdit)e).Text, DryIoc.Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope), IfUnresolved.Throw).Locale);
            if(t.unit.IsEmpty()) t.unit=null;
            // Re-runs the title and description handlers with their own editors as sender, so
            // those values are written again after the unit changes.
            HandleTitleChanged(TitleTextEdit, EventArgs.Empty);
            HandleDescriptionChanged(DescriptionTextEdit, EventArgs.Empty);
        }
    
        void HandleReturnTypeChanged(object e, EventArgs f) {
            DeviceParameter t=GetFocusedParameter();
            if(t==null) return;
            
            t.returnType=(ReturnType)ReturnTypeEdit.EditValue;
            // Only the format list is rebuilt; the stored format is left as it was.
            FillFormatItems(t.returnType);
        }
    
        /// <summary>
        /// Changes the format selection list of a parameter depending on its RETURNTYPE.
        /// </summary>
        void FillFormatItems(ReturnType eReturnType) {
            ClearFormatItems();
            // A return type missing from the table leaves the list empty.
            if(TypeNamesByReturnType.TryGetValue(eReturnType, out string[] f)) FormatEdit.Properties.Items.AddRange(f);
        }
    
        /// <summary>
        /// Clears the format selection list of a parameter.
        /// </summary>
        void ClearFormatItems() {
            FormatEdit.Properties.Items.Clear();
        }
    
        void HandleFormatChanged(object e, EventArgs f) {
            DeviceParameter t=GetFocusedParameter();
            if(t==null) return;
            
            // Throws if the format editor has no value.
            t.format=FormatEdit.EditValue.ToString();
        }
    
        void HandleColumnWidthChanged(object e, EventArgs f) {
            DeviceParameter t=GetFocusedParameter();
            if(t==null) return;
            
            // Value is a decimal, and the cast drops the fraction, e.g. 12.7 becomes 12.
            t.columnWidth=(int)ColumnWidthEdit.Value;
        }
    
        void HandleLineThicknessChanged(object e, EventArgs f) {
            DeviceParameter t=GetFocusedParameter();
            if(t==null) return;
            
            t.lineThickness=(int)LineThicknessEdit.Value;
        }
    
        void HandleGraphColorChanged(object e, EventArgs f) {
            // Graph colour applies to groups as well as parameters, so the Tag is cast to the base
            // type instead of going through GetFocusedParameter. The caption cell is redrawn so
            // the new colour shows.
            if(ParamTree.FocusedNode==null) return;
            
            ((DeviceParametersGroup)ParamTree.FocusedNode.Tag).graphColor=(int)GraphColorEdit.EditValue;
            ParamTree.RefreshCell(ParamTree.FocusedNode, captionColumn);
        }
    
        void HandleOrdinateChanged(object e, EventArgs f) {
            DeviceParameter t=GetFocusedParameter();
            if(t==null) return;
            
            if(t.ordinate==null) t.ordinate=new StoreMultiCaption();
            t.ordinate.set(string.Empty, ((ButtonEdit)e).Text, DryIoc.Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope), IfUnresolved.Throw).Locale);
            if(t.ordinate.IsEmpty()) t.ordinate=null;
        }
    
        /// <summary>
        /// Applies only to groups; parameter nodes return at once. The name must pass
        /// checkParameterName and must differ, by case-sensitive comparison, from every other
        /// top-level group. A failure cancels the edit and sets the error text.
        /// </summary>
        void HandleGroupNameValidating(object e, System.ComponentModel.CancelEventArgs f) {
            if(ParamTree.FocusedNode==null) return;
            
            DeviceParametersGroup group=(DeviceParametersGroup)ParamTree.FocusedNode.Tag;
            if(group is DeviceParameter) return;
            
            string name=((TextEdit)e).Text;
            if(!DeviceParametersGroup.checkParameterName(name)) {
                f.Cancel=true;
                GroupNameEdit.ErrorText=str_InvalidGroupNameError;
                return;
            }
            
            if(ParamTree.Nodes.Select(n => ((DeviceParametersGroup)(n.Tag))).Where(g => !(g is DeviceParameter)).Any(g => g!=group && g.name==name)) {
                f.Cancel=true;
                GroupNameEdit.ErrorText=str_SameGroupNameError;
                return;
            }
            
            // Only after both checks is the name stored and the caption cell refreshed from the
            // group.
            DeviceParametersGroup s=(DeviceParametersGroup)ParamTree.FocusedNode.Tag;
            s.name=((TextEdit)e).Text;
            ParamTree.FocusedNode.SetValue(captionColumn, s.caption);
        }
    
        void HandleHAlignmentChanged(object e, EventArgs f) {
            DeviceParameter t=GetFocusedParameter();
            if(t==null) return;
            
            t.hAlignment=(AGInterfaces.HAlignment)HAlignmentEdit.EditValue;
        }
    
        void HandleKindChanged(object e, EventArgs f) {
            DeviceParameter t=GetFocusedParameter();
            if(t==null) return;
            
            // A null selection is ignored and the previous kind stays.
            if(ImagePreviewComboBox.EditValue!=null) {
                t.kind=(DeviceParameterKind)ImagePreviewComboBox.EditValue;
            }
        }
    
        void HandlePackageUpdateChanged(object e, EventArgs f) {
            DeviceParameter t=GetFocusedParameter();
            if(t==null) return;
            
            t.packageUpdate=(PackageUpdate)PackageUpdateEdit.EditValue;
        }
    
        /// <summary>
        /// Returns null when nothing is focused or the focused node is a group, not a parameter.
        /// </summary>
        DeviceParameter GetFocusedParameter() {
            if(ParamTree.FocusedNode==null) return null;
            return ParamTree.FocusedNode.Tag as DeviceParameter;
        }
    }
}
