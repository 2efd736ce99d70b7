/*
 * Lets the user pick a parameter expression from a tree shown in a popup, set its minimum and
 * maximum bounds and, for sensor controls, a comparison operator and value, and shows a readable
 * summary in the popup edit. When the popup reports its result,
 * popupContainerEditParam_QueryResultValue reads the focused tree record, clamps the bounds, saves
 * the choices in internal fields, builds the summary, raises OnSelectBaseParam and passes on the
 * unit caption. RefreshCurrentParam works the other way: after the tree reloads, it writes the
 * saved fields back into the editors and focuses the saved node again. A click on a cell closes
 * the popup at once when the node needs no further input; otherwise the OK button closes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Popup;
using AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class BasicItemUC : BasicUC
    {
        /// <summary>
        /// Backing delegate for OnSelectBaseParam; it is invoked with a null-conditional call, so
        /// having no subscribers is allowed.
        /// </summary>
        private OnSelectBaseParamDelegate m_OnSelectBaseParam;
        /// <summary>
        /// Backing field of CurrentParamExpression; it is null until a tree record that is a
        /// DesignerParamExpression is chosen, and RefreshCurrentParam does nothing while it is
        /// null.
        /// </summary>
        private DesignerParamExpression subParam;

        /// <summary>
        /// The accessors update the backing field with a compare-exchange loop: read the field,
        /// build the combined or reduced delegate, and store it only if the field still holds what
        /// was read; otherwise retry. This way, concurrent add and remove calls do not overwrite
        /// each other.
        /// </summary>
        public event OnSelectBaseParamDelegate OnSelectBaseParam
        {
            add
            {
                OnSelectBaseParamDelegate handler2;
                OnSelectBaseParamDelegate m_OnSelectBaseParam1 = m_OnSelectBaseParam;
                do
                {
                    handler2 = m_OnSelectBaseParam1;
                    OnSelectBaseParamDelegate handler3 = (OnSelectBaseParamDelegate)System.Delegate.Combine(handler2, value);
                    // CompareExchange returns the value it found; if that differs from handler2,
                    // another caller changed the field first and the loop tries again with that
                    // value.
                    m_OnSelectBaseParam1 = System.Threading.Interlocked.CompareExchange(ref m_OnSelectBaseParam, handler3, handler2);
                } while (m_OnSelectBaseParam1 != handler2);
            }
            remove
            {
                OnSelectBaseParamDelegate handler2;
                OnSelectBaseParamDelegate m_OnSelectBaseParam1 = m_OnSelectBaseParam;
                do
                {
                    handler2 = m_OnSelectBaseParam1;
                    // Removing the last handler leaves the field null, which the invoke in the
                    // result handler tolerates.
                    OnSelectBaseParamDelegate handler3 = (OnSelectBaseParamDelegate)System.Delegate.Remove(handler2, value);
                    m_OnSelectBaseParam1 = System.Threading.Interlocked.CompareExchange(ref m_OnSelectBaseParam, handler3, handler2);
                } while (m_OnSelectBaseParam1 != handler2);
            }
        }

        [AGInterfaces.Translatable]
        public string StrGroupEditingToolTip = "Группа параметров [{0}] ({1})";

        internal DesignerParamExpression CurrentParamExpression
        {
            get { return subParam; }

            set
            {
                subParam = value;
            }
        }

        /// <summary>
        /// Bound values taken from the min and max editors when the popup result is queried;
        /// RefreshCurrentParam puts them back and both handlers add them to the summary through
        /// string concatenation.
        /// </summary>
        internal ValueOrReestrParam firstValueParam;
        internal ValueOrReestrParam secondValueParam;
        /// <summary>
        /// True only when the last result query found that the comparison condition applies.
        /// </summary>
        internal bool useOperatorCompare = false;
        /// <summary>
        /// The operator chosen at the last result query; GetParamsItem matches lookup items against
        /// it.
        /// </summary>
        internal Operator selectedOperator;
        internal ValueOrReestrParam selectedReestrParam;

        /// <summary>
        /// Clears the four bound captions that the designer set, binds the operator list and
        /// defaults the operator to NEqual.
        /// </summary>
        public BasicItemUC()
        {
            InitializeComponent();

            labelControlPreTxt.Text = "";
            labelControlMin.Text = "";
            labelControlMaxPreTxt.Text = "";
            labelControlMax.Text = "";
            lookUpEditOperator.Properties.DataSource = BasicSettings.OperatorLookUpEditItems;
            lookUpEditOperator.EditValue = Operator.NEqual;
        }

        /// <summary>
        /// Sets up the operator lookup like the parameterless constructor, but leaves the designer
        /// captions of the bound labels as they are.
        /// </summary>
        protected BasicItemUC(AGInterfaces.UI.IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam) :
            base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
            lookUpEditOperator.Properties.DataSource = BasicSettings.OperatorLookUpEditItems;
            lookUpEditOperator.EditValue = Operator.NEqual;
		}

        /// <summary>
        /// The name column uses custom sort mode, so this comparison decides the order of sibling
        /// nodes; both values are cast to string before NumCompare.
        /// </summary>
        private void treeList1_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            e.Result = ((string)e.NodeValue1).NumCompare((string)e.NodeValue2);
        }
        #region Event

        #region Form load event
        /// <summary>
        /// Wired to both the control's Load event and the tree's FocusedNodeChanged event; with an
        /// empty body, neither does anything here.
        /// </summary>
        internal void Param_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region Reload params data event

        /// <summary>
        /// Reverse of the result handler: restores the operator, compare value and bounds from the
        /// saved fields, refocuses the node and rebuilds the summary text.
        /// </summary>
        internal void RefreshCurrentParam()
        {
            if (CurrentParamExpression is null) return;
            lookUpEditOperator.EditValue = selectedOperator;
            compareValueParam.EditValue = selectedReestrParam;
            // The node is found by ParamGuid because the tree's KeyFieldName is ParamGuid.
            paramTree.FocusedNode = paramTree.FindNodeByKeyID(CurrentParamExpression.ParamGuid);
            minValueParam.EditValue = firstValueParam;
            maxValueParam.EditValue = secondValueParam;

            String str = CurrentParamExpression.ExpressionTitle;

            // The number of bound parameters picks the phrase: 0 needs no bounds, 1 uses the first
            // value, 2 gives a range from first to second; a null prms array adds nothing.
            if (CurrentParamExpression.prms != null)
            {
                if (CurrentParamExpression.prms.Length == 0)
                    str += " без необходимости вводить значения минимума и максимума";
                if (CurrentParamExpression.prms.Length == 1)
                    str += " установленный соответсвенно минимальному и максимальному = " + firstValueParam;
                if (CurrentParamExpression.prms.Length == 2)
                    str += " в диапазоне от " + firstValueParam + " до " + secondValueParam;
            }

            // Same condition as in the result handler and the click handler: it applies only to
            // SensorUC instances whose expression is for comparison, or is neither Obtainable nor
            // an AdditionalCondition.
            if (this is SensorUC)
                if (CurrentParamExpression.ParamForComparsion || (CurrentParamExpression.paramType != ParamType.Obtainable && CurrentParamExpression.ParamGroupType != ParamGroupType.AdditionalCondition))
                {
                    // Finds the lookup item whose Value equals selectedOperator, so that its
                    // Display text goes into the summary.
                    LookUpEditItem temp1 = BasicSettings.OperatorLookUpEditItems.FirstOrDefault(GetParamsItem);
                    str += " и проверяется условие " + temp1.Display + " " + selectedReestrParam;
                }

            ContainerEditParam.EditValue = str;
        }

        /// <summary>
        /// Вызывается при нажатии кнопки ок выбора настроек параметра
        /// </summary>
        private void popupContainerEditParam_QueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            // If the focused record is not a DesignerParamExpression, the property becomes null
            // and the handler returns with e.Value unchanged.
            CurrentParamExpression = paramTree.GetDataRecordByNode(paramTree.FocusedNode) as DesignerParamExpression;
            if (CurrentParamExpression == null) return;
            // These casts expect the operator editor to hold an Operator and the compare editor to
            // hold a ValueOrReestrParam.
            selectedOperator = (Operator)lookUpEditOperator.EditValue;
            selectedReestrParam = (ValueOrReestrParam)compareValueParam.EditValue;

            String str = CurrentParamExpression.ExpressionTitle;

            if (CurrentParamExpression.prms != null)
            {
                if (CurrentParamExpression.prms.Length == 0)
                    str += " без необходимости вводить значения минимума и максимума";
                if (CurrentParamExpression.prms.Length == 1)
                {
                    // Empty text gets the lower limit; text that parses as a number is clamped
                    // into [minValue, maxValue]; text that does not parse is left alone. Example
                    // with limits 0 and 100: "150" becomes "100", "-5" becomes "0", "40" stays.
                    if (string.IsNullOrEmpty(minValueParam.Text))
                        minValueParam.Text = CurrentParamExpression.prms[0].minValue.ToString();
                    else
                    {
                        if (double.TryParse(minValueParam.Text, out double min))
                        {
                            if (min < CurrentParamExpression.prms[0].minValue)
                                minValueParam.Text = CurrentParamExpression.prms[0].minValue.ToString();
                            if (min > CurrentParamExpression.prms[0].maxValue)
                                minValueParam.Text = CurrentParamExpression.prms[0].maxValue.ToString();
                        }
                    }
                    // Read after the text adjustment above, so the saved value follows any
                    // clamping.
                    firstValueParam = (ValueOrReestrParam)minValueParam.EditValue;
                    str += " установленный не менее " + firstValueParam;
                }
                if (CurrentParamExpression.prms.Length == 2)
                {
                    if (string.IsNullOrEmpty(minValueParam.Text))
                        minValueParam.Text = CurrentParamExpression.prms[0].minValue.ToString();
                    else
                    {
                        if (double.TryParse(minValueParam.Text, out double min))
                        {
                            if (min < CurrentParamExpression.prms[0].minValue)
                                minValueParam.Text = CurrentParamExpression.prms[0].minValue.ToString();
                            if (min > CurrentParamExpression.prms[0].maxValue)
                                minValueParam.Text = CurrentParamExpression.prms[0].maxValue.ToString();
                        }
                    }
                    firstValueParam = (ValueOrReestrParam)minValueParam.EditValue;

                    // An empty maximum editor defaults to the second parameter's minValue, not its
                    // maxValue; other text is clamped into the second parameter's own range.
                    if (string.IsNullOrEmpty(maxValueParam.Text))
                        maxValueParam.Text = CurrentParamExpression.prms[1].minValue.ToString();
                    else
                    {
                        if (double.TryParse(maxValueParam.Text, out double max))
                        {
                            if (max < CurrentParamExpression.prms[1].minValue)
                                maxValueParam.Text = CurrentParamExpression.prms[1].minValue.ToString();
                            if (max > CurrentParamExpression.prms[1].maxValue)
                                maxValueParam.Text = CurrentParamExpression.prms[1].maxValue.ToString();
                        }
                    }
                    secondValueParam = (ValueOrReestrParam)maxValueParam.EditValue;
                    str += " в диапазоне от " + firstValueParam + " до " + secondValueParam;
                }
            }


            // Records whether the comparison applies, so that useOperatorCompare matches what the
            // summary says.
            if (this is SensorUC && (CurrentParamExpression.ParamForComparsion || (CurrentParamExpression.paramType != ParamType.Obtainable && CurrentParamExpression.ParamGroupType != ParamGroupType.AdditionalCondition)))
            {
                useOperatorCompare = true;
                LookUpEditItem temp = BasicSettings.OperatorLookUpEditItems.FirstOrDefault(GetParamsItem);
                str += " и проверяется условие " + temp.Display + " " + selectedReestrParam;
            }
            else
                useOperatorCompare = false;

            // The summary becomes the edit value shown in ContainerEditParam.
            e.Value = str;

            // Subscribers run after the fields above are updated, so they can read the new
            // expression, operator and bounds.
            m_OnSelectBaseParam?.Invoke();

            // The unit caption is passed on only when Units is present and not empty.
            if (CurrentParamExpression.Units != null)
            {
                if (!(CurrentParamExpression.Units.IsEmpty()))
                {
                    NotifyChangeUnits(CurrentParamExpression.Units.IndividualCaption);
                }
            }
        }

        #endregion

        /// <summary>
        /// Predicate for FirstOrDefault; it casts each item's Value to Operator.
        /// </summary>
        private bool GetParamsItem(LookUpEditItem x)
        {
            return (Operator)x.Value == selectedOperator;
        }

        #endregion

        /// <summary>
        /// Closes the popup right after a cell click only when the chosen node needs no more input:
        /// it has no bound parameters and, on a SensorUC, no comparison. Other nodes keep the popup
        /// open so the user can edit, then press OK.
        /// </summary>
        private void treeList1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (paramTree.CalcHitInfo(e.Location).HitInfoType != HitInfoType.Cell) return;
            DesignerParamExpression dataRecordByNode = paramTree.GetDataRecordByNode(paramTree.FocusedNode) as DesignerParamExpression;
            if (dataRecordByNode is null) return;
            if (dataRecordByNode.prms != null) return;
            if (this is SensorUC)
            {
                if (dataRecordByNode.ParamForComparsion || (dataRecordByNode.paramType != ParamType.Obtainable && dataRecordByNode.ParamGroupType != ParamGroupType.AdditionalCondition)) return;
            }


            // While it is shown, the tree's container is hosted by a PopupContainerForm; the
            // handler hides that form and then closes the edit's popup.
            if (!popupContainerControlTree.Visible) return;
            DevExpress.XtraEditors.Popup.PopupContainerForm popupContainerForm = popupContainerControlTree.Parent as DevExpress.XtraEditors.Popup.PopupContainerForm;
            if (popupContainerForm == null) return;
            popupContainerForm.HidePopupForm();
            popupContainerForm.Focus();
            ContainerEditParam.ClosePopup();
        }

        /// <summary>
        /// Closes the popup only when the container is hosted by a popup form, moving focus back to
        /// the parameter edit.
        /// </summary>
        private void btnPacelExpr_Click(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.Popup.PopupContainerForm popupContainerForm = popupControlContainerWasChosen();
            if (popupContainerForm != null)
            {
                popupContainerForm.HidePopupForm();
                ContainerEditParam.Focus();
                ContainerEditParam.ClosePopup();
            }

        }

        /// <summary>
        /// Returns the popup form that hosts the tree container, or null when the container is not
        /// hosted by one.
        /// </summary>
        private DevExpress.XtraEditors.Popup.PopupContainerForm popupControlContainerWasChosen()
        {
            DevExpress.XtraEditors.Popup.PopupContainerForm popupContainerForm;
            popupContainerForm = popupContainerControlTree.Parent as DevExpress.XtraEditors.Popup.PopupContainerForm;
            return popupContainerForm;
        }

        /// <summary>
        /// After the tree's data reloads, restores the selection and editors from the saved state.
        /// </summary>
        private void treeListParams_NodesReloaded(object sender, EventArgs e)
        {
            RefreshCurrentParam();
        }

        /// <summary>
        /// Builds a super tooltip for tree cells only. Operational parameters show their
        /// description, field name and the description of their group, looked up by ParamGroupType
        /// in designerParams; other records show their expression description.
        /// </summary>
        private void treeListAdditionalParams_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != paramTree) return;

            TreeListHitInfo hitInfo = paramTree.CalcHitInfo(e.ControlMousePosition);

            if (hitInfo.HitInfoType == HitInfoType.Cell)
            {
                DesignerParamExpression dataRecordByNode = paramTree.GetDataRecordByNode(hitInfo.Node) as DesignerParamExpression;
                if (dataRecordByNode == null) return;
                e.Info = new DevExpress.Utils.ToolTipControlInfo(hitInfo.Node, "");
                e.Info.ToolTipType = ToolTipType.SuperTip;
                DevExpress.Utils.SuperToolTip superToolTip = new DevExpress.Utils.SuperToolTip();
                e.Info.SuperTip = superToolTip;
                string str;
                if (dataRecordByNode.paramType == ParamType.Operational)
                {
                    str = dataRecordByNode.ParamDescription + System.Environment.NewLine + System.Environment.NewLine;
                    str += LocalizedFields.str_FieldName + ": " + System.Environment.NewLine + dataRecordByNode.ParamField + System.Environment.NewLine + System.Environment.NewLine;
                    str += LocalizedFields.str_Group + ": " + System.Environment.NewLine + LocalizedFields.str_UserParam + ": " + designerParams.GetParamByType(dataRecordByNode.ParamGroupType).ParamDescription;
                }
                else
                    str = dataRecordByNode.ExpressionDescription;
                superToolTip.Items.Add(str);
            }
        }
    }
}
