/*
 * Lets the user pick a parameter expression from a tree shown in a dropdown under a popup edit.
 * The user then fills in up to two argument values, which are clamped to their limits, and, on a
 * SensorUC, an operator and an extra operand; a readable expression string is then written back
 * into the edit. Focusing a tree node makes UpdateEditorsForFocusedNode set up the editors for
 * that node's arguments. Closing the popup makes OnContainerEditQueryResultValue copy the node,
 * values and operator into the internal fields, build the text and raise OnSelectBaseParam.
 * BuildExpressionText goes the other way: it pushes those fields back into the editors and text,
 * so the fields must be filled before it runs.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using AGInterfaces;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid.Columns;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using System.Drawing;
using System.Collections.Generic;
using AGInterfaces.UI;
using AGInterfaces.Extenders;
using DevExpress.Utils;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
   /// <summary>
   /// Built on BasicUC, whose constructor takes the shell provider, a Guid, the parameter list and
   /// the current expression; baseShellProvider, CurrGuid and ParamsList used below come from that
   /// base.
   /// </summary>
   public class BasicItemUC : BasicUC
   {
      /// <summary>
      /// Expression chosen when the popup last closed; while it is null, BuildExpressionText does
      /// nothing and no expression text is produced.
      /// </summary>
      private DesignerParamExpression currentParam2;
      /// <summary>
      /// First argument value captured when the popup closes; BuildExpressionText writes it back
      /// into the first argument editor.
      /// </summary>
      internal ValueOrReestrParam firstParamValue;
      /// <summary>
      /// Second argument value, captured only for two-argument expressions and restored the same
      /// way as the first.
      /// </summary>
      internal ValueOrReestrParam secondParamValue;
      /// <summary>
      /// True when the operator panel applies to the chosen expression; it is set both when a node
      /// gets focus and when the popup closes.
      /// </summary>
      internal bool useCustomExpression;
      /// <summary>
      /// Operator captured from lookUpEditOperator at popup close; IsSelectedOperator and
      /// IsCurrentOperator match lookup items against it.
      /// </summary>
      internal Operator selectedOperator;
      /// <summary>
      /// Extra operand that goes with selectedOperator, appended after the operator's display text.
      /// </summary>
      internal ValueOrReestrParam extraParamValue;
      private System.ComponentModel.IContainer components;
      private DefaultToolTipController defaultToolTipController1;
      public PanelControl panelLeft;
      public PanelControl panelBaseParam;
      public PanelControl panelMain;
      private PopupContainerControl panelPopup;
      private LabelControl labelParam2;
      private LabelControl labelParam1;
      private LabelControl labelParam2RangeInfo;
      private LabelControl labelParam1RangeInfo;
      internal GroupControl editingGroup;
      public PopupContainerEdit ContainerEditParam;
      private SimpleButton buttonCommit;
      private ValueOrReestrPopupContainer valueOrReestrContainerParam1;
      private ValueOrReestrPopupContainer valueOrReestrContainerParam2;
      private PanelControl panelParam2;
      private PanelControl panelParam;
      private PanelControl panelValueOrReestr;
      private LabelControl labelOperator;
      private ValueOrReestrPopupContainer valueOrReestrContainerOperator;
      private LookUpEdit lookUpEditOperator;
      private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTitle;
      /// <summary>
      /// Tree of expressions, keyed by ParamGuid with ParentParamGuid as parent;
      /// BuildExpressionText finds nodes by that key.
      /// </summary>
      internal TreeList paramTree;
      public LabelControl lblDataSource;

      /// <summary>
      /// Raised with no arguments each time a selection is committed through the popup closing.
      /// </summary>
      public event OnSelectBaseParamDelegate OnSelectBaseParam;

      internal DesignerParamExpression CurrentParam2 {
         get => currentParam2;
         set => currentParam2 = value;
      }
      [Translatable]
      public string StrGroupEditingToolTip = "Редактирование группы переменных";

      /// <summary>
      /// Blanks the four labels, which the designer fills with placeholder texts, and makes
      /// Multiply the default operator.
      /// </summary>
      public BasicItemUC()
      {
         InitializeComponent();

         labelParam1.Text = "";
         labelParam1RangeInfo.Text = "";
         labelParam2.Text = "";
         labelParam2RangeInfo.Text = "";
         lookUpEditOperator.Properties.DataSource = AutoGRAPHShell.Modules.DeviceDataHandler.BasicSettings.OperatorLookUpEditItems;
         lookUpEditOperator.EditValue = Operator.Multiply;
      }

      /// <summary>
      /// Unlike the parameterless constructor, this one leaves the labels' placeholder texts alone
      /// until a node is focused and UpdateEditorsForFocusedNode clears them.
      /// </summary>
      protected BasicItemUC(IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam) : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
      {
         InitializeComponent();

         lookUpEditOperator.Properties.DataSource = AutoGRAPHShell.Modules.DeviceDataHandler.BasicSettings.OperatorLookUpEditItems;
         lookUpEditOperator.EditValue = Operator.Multiply;
      }

      /// <summary>
      /// The title column sorts ascending with SortMode Custom, so this handler alone sets node
      /// order, comparing the two description strings with StringExtenders.NumCompare.
      /// </summary>
      private void OnParamTreeCustomColumnSort(object sender, DevExpress.XtraTreeList.CustomColumnSortEventArgs e)
      {
         e.Result = StringExtenders.NumCompare((string)e.NodeValue1, (string)e.NodeValue2);
      }

      private void OnControlLoad(object sender, EventArgs e)
      {

      }

      /// <summary>
      /// Rebuilds the edit text from the stored fields without opening the popup; for example,
      /// title "T" with two arguments a and b gives "T a - b", followed by the operator text and
      /// operand when the operator condition holds.
      /// </summary>
      internal void BuildExpressionText()
      {
         var expressionString = string.Empty;
         if (CurrentParam2 == null)
            return;
         // Operator editors are restored before the node is focused, so the panel shows the stored
         // operator once it becomes visible.
         lookUpEditOperator.EditValue = selectedOperator;
         valueOrReestrContainerOperator.EditValue = extraParamValue;
         // Focusing the node can raise FocusedNodeChanged, which re-sets editor types and limits;
         // the argument values are assigned after this, so the stored values end up in the
         // editors.
         paramTree.FocusedNode = paramTree.FindNodeByKeyID(CurrentParam2.ParamGuid);
         valueOrReestrContainerParam1.EditValue = firstParamValue;
         valueOrReestrContainerParam2.EditValue = secondParamValue;
         expressionString = CurrentParam2.ExpressionTitle;
         // A null prms means the expression takes no arguments, so only its title is used.
         if (CurrentParam2.prms != null)
         {
            if (CurrentParam2.prms.Length == 0)
               expressionString += "Ошибка выражения!!! Невозможно собрать выражение!!!";
            if (CurrentParam2.prms.Length == 1)
               expressionString += $" {firstParamValue}";
            if (CurrentParam2.prms.Length == 2)
               expressionString += $" {firstParamValue} - {secondParamValue}";
         }
         // Same test that shows the operator panel: on a SensorUC, the operator part is added when
         // the expression is for comparison or is neither of Custom type nor in the CustomParams
         // group.
         if (this is SensorUC
             && (CurrentParam2.ParamForComparsion
                 || CurrentParam2.paramType != ParamType.Custom && CurrentParam2.ParamGroupType != ParamGroupType.CustomParams))
         {
            // Finds the lookup item for selectedOperator so its Display text, not the enum name,
            // appears in the string.
            var selectedItem = AutoGRAPHShell.Modules.DeviceDataHandler.BasicSettings.OperatorLookUpEditItems.FirstOrDefault(IsSelectedOperator);
            expressionString += $" {selectedItem.Display} {extraParamValue}";
         }

         // Writes the text straight into the edit; the QueryResultValue path is not involved here.
         ContainerEditParam.EditValue = expressionString;
      }

      /// <summary>
      /// Gives a SuperTip only for data cells of paramTree that hold a DesignerParamExpression;
      /// every other hit leaves e.Info unset and shows no tooltip.
      /// </summary>
      private void OnToolTipGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
      {
         if (e.SelectedControl != paramTree)
            return;
         TreeListHitInfo hitInfo = paramTree.CalcHitInfo(e.ControlMousePosition);
         if (hitInfo.HitInfoType != HitInfoType.Cell)
            return;
         DesignerParamExpression currNode = paramTree.GetDataRecordByNode(hitInfo.Node) as DesignerParamExpression;
         if (currNode == null)
            return;
         e.Info = new ToolTipControlInfo(hitInfo.Node, "");
         e.Info.ToolTipType = ToolTipType.SuperTip;
         SuperToolTip superTip = new SuperToolTip();
         string htmlText = "";
         // Non-Reestr nodes show only their expression description; Reestr nodes add the field
         // name and the description of their group's parameter, looked up in ParamsList by
         // ParamGroupType.
         if (currNode.paramType != ParamType.Reestr) {
            htmlText = currNode.ExpressionDescription;
         } else {
            htmlText = currNode.ParamDescription + Environment.NewLine + Environment.NewLine;
            htmlText += Localization.str_FieldName + ": " + Environment.NewLine + currNode.ParamField + Environment.NewLine + Environment.NewLine;
            htmlText += Localization.str_Group + ": " + Environment.NewLine + Localization.str_UserParam + ": " + ParamsList.GetParamByType(currNode.ParamGroupType).ParamDescription;
         }
         superTip.Items.Add(htmlText);

         e.Info.SuperTip = superTip;
      }

      /// <summary>
      /// Maps an argument's return type to the editor property type: for example, Reest becomes
      /// Byte, Float becomes Int, FloatList becomes Float, and anything not listed falls back to
      /// String.
      /// </summary>
      private static PropType ToPropType(ReturnType returnType)
      {
         switch (returnType)
         {
            case ReturnType.Reest:
               return PropType.Byte;

            case ReturnType.Int:
            case ReturnType.IntList:
            case ReturnType.Long:
            case ReturnType.Float:
               return PropType.Int;

            case ReturnType.LongList:
            case ReturnType.FloatList:
               return PropType.Float;

            case ReturnType.List:
            case ReturnType.Number:
            case ReturnType.MainParam:
            case ReturnType.HDTypeCutting:
            case ReturnType.HDTypeBCutted:
            case ReturnType.HDFlashCutted:
               return PropType.String;

            default:
               return PropType.String;
         }
      }

      /// <summary>
      /// Closes the popup at once when the clicked node needs no input, meaning it has no arguments
      /// and, on a SensorUC, no operator panel; nodes that need input keep the popup open for
      /// editing and Apply.
      /// </summary>
      private void OnParamTreeMouseClick(object sender, MouseEventArgs e)
      {
         if (paramTree.CalcHitInfo(e.Location).HitInfoType != HitInfoType.Cell)
            return;
         // Reads the focused node, not the hit node, so it relies on the click having already
         // moved focus to that node.
         var currNode = paramTree.GetDataRecordByNode(paramTree.FocusedNode) as DesignerParamExpression;
         if (currNode == null)
            return;
         AGBaseMemberPrm[] tempPrms = currNode.prms;
         if (tempPrms != null)
            return;
         if (this is SensorUC)
         {
            if (currNode.ParamForComparsion)
               return;
            if (currNode.paramType != ParamType.Custom && currNode.ParamGroupType != ParamGroupType.CustomParams)
               return;
         }
         if (!panelPopup.Visible)
            return;
         var containerControlForm = panelPopup.Parent as DevExpress.XtraEditors.Popup.PopupContainerForm;
         if (containerControlForm == null)
            return;
         // Closing the edit's popup is what raises QueryResultValue, which records the chosen
         // node.
         containerControlForm.HidePopupForm();
         containerControlForm.Focus();
         ContainerEditParam.ClosePopup();
      }

      /// <summary>
      /// Hides every argument editor and the Apply button first, then shows only what the focused
      /// node needs; a node with no arguments, or with an argument count other than 1 or 2, keeps
      /// them all hidden.
      /// </summary>
      internal void UpdateEditorsForFocusedNode(object sender, FocusedNodeChangedEventArgs e)
      {
         labelParam1.Text = labelParam2.Text = "";
         labelParam1RangeInfo.Text = labelParam2RangeInfo.Text = "";
         panelParam.Visible = panelParam2.Visible = panelValueOrReestr.Visible = false;
         buttonCommit.Visible = false;
         var newParam = paramTree.GetDataRecordByNode(paramTree.FocusedNode) as DesignerParamExpression;
         if (newParam == null)
            return;
         if (newParam.prms != null)
         {
            switch (newParam.prms.Length)
            {
               case 1:
                  // Only ReturnType.Float turns on floating input; the min and max limits come
                  // from the argument definition and may be null.
                  valueOrReestrContainerParam1.setAGParams(baseShellProvider, CurrGuid, ToPropType(newParam.prms[0].returnType));
                  valueOrReestrContainerParam1.setTypeAndLimits(newParam.prms[0].returnType == ReturnType.Float, newParam.prms[0].minValue, newParam.prms[0].maxValue);

                  var tmpValue = valueOrReestrContainerParam1.EditValue as ValueOrReestrParam;
                  if (tmpValue != null)
                  {
                     // Marks the current value as text when the return type maps to
                     // PropType.String; for example, a List argument gets IsStringValue true.
                     tmpValue.IsStringValue = ToPropType(newParam.prms[0].returnType) == PropType.String;
                     valueOrReestrContainerParam1.Refresh();
                  }
                  // Defaults are applied only to an empty editor: minValue comes first, and the
                  // Reest default of false is tried only if EditValue is still null after that.
                  if (newParam.prms[0].minValue.HasValue && valueOrReestrContainerParam1.EditValue == null)
                     valueOrReestrContainerParam1.setDefaultValue(newParam.prms[0].minValue.Value);
                  if (newParam.prms[0].returnType == ReturnType.Reest && valueOrReestrContainerParam1.EditValue == null)
                     valueOrReestrContainerParam1.setDefaultValue(false);

                  buttonCommit.Visible = true;
                  labelParam1.Text = newParam.prms[0].title;
                  labelParam1RangeInfo.Text = newParam.prms[0].rangeInfo;
                  labelParam2.Text = "";
                  labelParam2RangeInfo.Text = "";
                  panelParam.Visible = true;
                  // Falls back to minValue as text; when minValue is null, Nullable.ToString
                  // returns "", so the text stays empty.
                  if (String.IsNullOrEmpty(valueOrReestrContainerParam1.Text))
                     valueOrReestrContainerParam1.Text = newParam.prms[0].minValue.ToString();
                  panelParam2.Visible = false;
                  // Only non-string values are refreshed; text values are left as they are.
                  if (tmpValue != null)
                  {
                     if (!tmpValue.IsStringValue)
                     {
                        valueOrReestrContainerParam1.RefreshEditValue();
                     }
                  }
                  break;

               // Does the same setup as the one-argument case for both editors, but marks
               // IsStringValue only after the defaults have been applied.
               case 2:
                  valueOrReestrContainerParam1.setAGParams(baseShellProvider, CurrGuid, ToPropType(newParam.prms[0].returnType));
                  valueOrReestrContainerParam1.setTypeAndLimits(newParam.prms[0].returnType == ReturnType.Float, newParam.prms[0].minValue, newParam.prms[0].maxValue);
                  if (newParam.prms[0].minValue.HasValue && valueOrReestrContainerParam1.EditValue == null)
                     valueOrReestrContainerParam1.setDefaultValue(newParam.prms[0].minValue.Value);
                  if (newParam.prms[0].returnType == ReturnType.Reest && valueOrReestrContainerParam1.EditValue == null)
                     valueOrReestrContainerParam1.setDefaultValue(false);

                  valueOrReestrContainerParam2.setAGParams(baseShellProvider, CurrGuid, ToPropType(newParam.prms[1].returnType));
                  valueOrReestrContainerParam2.setTypeAndLimits(newParam.prms[1].returnType == ReturnType.Float, newParam.prms[1].minValue, newParam.prms[1].maxValue);
                  if (newParam.prms[1].minValue.HasValue && valueOrReestrContainerParam2.EditValue == null)
                     valueOrReestrContainerParam2.setDefaultValue(newParam.prms[1].minValue.Value);
                  if (newParam.prms[1].returnType == ReturnType.Reest && valueOrReestrContainerParam2.EditValue == null)
                     valueOrReestrContainerParam2.setDefaultValue(false);

                  var isStringValueParam1 = valueOrReestrContainerParam1.EditValue as ValueOrReestrParam;
                  if (isStringValueParam1 != null)
                  {
                     isStringValueParam1.IsStringValue = ToPropType(newParam.prms[0].returnType) == PropType.String;
                     valueOrReestrContainerParam1.Refresh();
                  }
                  var isStringValueParam2 = valueOrReestrContainerParam2.EditValue as ValueOrReestrParam;
                  if (isStringValueParam2 != null)
                  {
                     isStringValueParam2.IsStringValue = ToPropType(newParam.prms[1].returnType) == PropType.String;
                     valueOrReestrContainerParam2.Refresh();
                  }

                  buttonCommit.Visible = true;
                  labelParam1.Text = newParam.prms[0].title;
                  labelParam1RangeInfo.Text = newParam.prms[0].rangeInfo;
                  labelParam2.Text = newParam.prms[1].title;
                  labelParam2RangeInfo.Text = newParam.prms[1].rangeInfo;
                  panelParam2.Visible = true;
                  panelParam.Visible = true;
                  if (String.IsNullOrEmpty(valueOrReestrContainerParam1.Text))
                     valueOrReestrContainerParam1.Text = newParam.prms[0].minValue.ToString();
                  if (String.IsNullOrEmpty(valueOrReestrContainerParam2.Text))
                     valueOrReestrContainerParam2.Text = newParam.prms[1].minValue.ToString();
                  if (isStringValueParam1 != null)
                  {
                     if (!isStringValueParam1.IsStringValue)
                     {
                        valueOrReestrContainerParam1.RefreshEditValue();
                     }
                  }
                  if (isStringValueParam2 != null)
                  {
                     if (!isStringValueParam2.IsStringValue)
                     {
                        valueOrReestrContainerParam2.RefreshEditValue();
                     }
                  }
                  break;
            }
         }

         // Hides the operator panel on any control that is not a SensorUC, or for an expression
         // that is not for comparison and is Custom or in CustomParams; for example, a SensorUC
         // with a Custom, non-comparison node hides it.
         if (!(this is SensorUC) || (!newParam.ParamForComparsion && (newParam.paramType == ParamType.Custom || newParam.ParamGroupType == ParamGroupType.CustomParams)))
         {
            useCustomExpression = false;
            panelValueOrReestr.Visible = false;
            return;
         }
         useCustomExpression = true;
         // The operator operand is an Int property with floating input and no limits, and it
         // defaults to 0 while empty.
         valueOrReestrContainerOperator.setAGParams(baseShellProvider, CurrGuid, PropType.Int);
         valueOrReestrContainerOperator.setTypeAndLimits(true, new double?(), new double?());
         if (valueOrReestrContainerOperator.EditValue == null)
         {
            valueOrReestrContainerOperator.setDefaultValue(0);
         }

         // The operand is always treated as a number, never as text.
         var isStringValueParam = valueOrReestrContainerOperator.EditValue as ValueOrReestrParam;
         if (isStringValueParam != null)
         {
            isStringValueParam.IsStringValue = false;
            valueOrReestrContainerOperator.Refresh();
         }
         panelValueOrReestr.Visible = true;

         // The panels in editingGroup are docked Top, so this z-order change decides where the
         // operator panel sits among the argument panels.
         panelValueOrReestr.BringToFront();
      }

      /// <summary>
      /// Runs when the popup closes: it takes the focused node as CurrentParam2, captures the
      /// operator and argument values, clamps the argument text to the limits and sets e.Value to
      /// the readable expression.
      /// </summary>
      private void OnContainerEditQueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
      {
         var currNode = paramTree.GetDataRecordByNode(paramTree.FocusedNode) as DesignerParamExpression;
         var expressionString = string.Empty;
         CurrentParam2 = currNode;
         if (CurrentParam2 == null)
            return;
         selectedOperator = (Operator)lookUpEditOperator.EditValue;
         extraParamValue = (ValueOrReestrParam)valueOrReestrContainerOperator.EditValue;
         expressionString = CurrentParam2.ExpressionTitle;
         if (CurrentParam2.prms != null)
         {
            // An empty argument array, unlike a null one, marks the expression as broken and
            // appends an error note.
            if (CurrentParam2.prms.Length == 0)
            {
               expressionString += " (выражение содержит ошибки)";
            }
            else if (CurrentParam2.prms.Length == 1)
            {
               if (String.IsNullOrEmpty(valueOrReestrContainerParam1.Text))
               {
                  valueOrReestrContainerParam1.Text = CurrentParam2.prms[0].minValue.ToString();
               }
               else
               {
                  double SelectedParam1;
                  // Clamps parsed text to the limits; for example, with min 0 and max 100, text
                  // "150" becomes "100". A null limit makes its comparison false, so no clamping
                  // happens, and text that does not parse is left as it is.
                  if (double.TryParse(valueOrReestrContainerParam1.Text, out SelectedParam1))
                  {
                     if (SelectedParam1 < CurrentParam2.prms[0].minValue)
                     {
                        valueOrReestrContainerParam1.Text = CurrentParam2.prms[0].minValue.ToString();
                     }

                     if (SelectedParam1 > CurrentParam2.prms[0].maxValue)
                     {
                        valueOrReestrContainerParam1.Text = CurrentParam2.prms[0].maxValue.ToString();
                     }
                  }
               }
               // The value is read after any clamping of the text.
               firstParamValue = (ValueOrReestrParam)valueOrReestrContainerParam1.EditValue;
               expressionString += $" {firstParamValue}";
            }
            else if (CurrentParam2.prms.Length == 2)
            {
               if (String.IsNullOrEmpty(valueOrReestrContainerParam1.Text))
               {
                  valueOrReestrContainerParam1.Text = CurrentParam2.prms[0].minValue.ToString();
               }
               else
               {
                  double SelectedParam1;
                  if (double.TryParse(valueOrReestrContainerParam1.Text, out SelectedParam1))
                  {
                     if (SelectedParam1 < CurrentParam2.prms[0].minValue)
                     {
                        valueOrReestrContainerParam1.Text = CurrentParam2.prms[0].minValue.ToString();
                     }

                     if (SelectedParam1 > CurrentParam2.prms[0].maxValue)
                     {
                        valueOrReestrContainerParam1.Text = CurrentParam2.prms[0].maxValue.ToString();
                     }
                  }
               }

               // Each argument is clamped and captured in turn, the first before the second.
               firstParamValue = (ValueOrReestrParam)valueOrReestrContainerParam1.EditValue;

               if (String.IsNullOrEmpty(valueOrReestrContainerParam2.Text))
               {
                  valueOrReestrContainerParam2.Text = CurrentParam2.prms[1].minValue.ToString();
               }
               else
               {
                  double SelectedParam2;
                  if (double.TryParse(valueOrReestrContainerParam2.Text, out SelectedParam2))
                  {
                     if (SelectedParam2 < CurrentParam2.prms[1].minValue)
                     {
                        valueOrReestrContainerParam2.Text = CurrentParam2.prms[1].minValue.ToString();
                     }

                     if (SelectedParam2 > CurrentParam2.prms[1].maxValue)
                     {
                        valueOrReestrContainerParam2.Text = CurrentParam2.prms[1].maxValue.ToString();
                     }
                  }
               }

               secondParamValue = (ValueOrReestrParam)valueOrReestrContainerParam2.EditValue;

               expressionString += $" {firstParamValue} - {secondParamValue}";
            }
         }
         // Sets useCustomExpression again with the same test that UpdateEditorsForFocusedNode
         // uses, so the flag matches what is committed.
         if (this is SensorUC
             && (CurrentParam2.ParamForComparsion
                 || CurrentParam2.paramType != ParamType.Custom && CurrentParam2.ParamGroupType != ParamGroupType.CustomParams))
         {
            useCustomExpression = true;
            var selectedItem = AutoGRAPHShell.Modules.DeviceDataHandler.BasicSettings.OperatorLookUpEditItems.FirstOrDefault(IsCurrentOperator);
            expressionString += $" {selectedItem.Display} {extraParamValue}";
         }
         else
         {
            useCustomExpression = false;
         }

         // The string given in e.Value becomes the edit's value once the popup closes.
         e.Value = expressionString;
         // Listeners are told only after the fields and text are final; a units caption is passed
         // on only when the expression has non-empty Units.
         OnSelectBaseParam?.Invoke();
         if (CurrentParam2.Units != null && !CurrentParam2.Units.IsEmpty())
            RaiseOnChangeUnits(CurrentParam2.Units.IndividualCaption);
      }

      /// <summary>
      /// The Apply button hides the popup form and closes the popup, which goes on to
      /// QueryResultValue, and moves focus back to the edit.
      /// </summary>
      private void OnCommitClick(object sender, EventArgs e)
      {
         var containerControlForm = panelPopup.Parent as DevExpress.XtraEditors.Popup.PopupContainerForm;
         if (containerControlForm == null)
            return;
         containerControlForm.HidePopupForm();
         ContainerEditParam.Focus();
         ContainerEditParam.ClosePopup();
      }

      /// <summary>
      /// After the tree reloads, the stored selection is focused again and the edit text is
      /// rebuilt.
      /// </summary>
      private void OnParamTreeNodesReloaded(object sender, EventArgs e)
      {
         BuildExpressionText();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Also wires the behavior: panelPopup becomes the dropdown of ContainerEditParam, tree
      /// focus, sort, reload and click events go to the handlers above, Apply goes to OnCommitClick
      /// and the tooltip controller goes to OnToolTipGetActiveObjectInfo.
      /// </summary>
      private void InitializeComponent()
      {
         components = new System.ComponentModel.Container();
         defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(components);
         panelLeft = new DevExpress.XtraEditors.PanelControl();
         panelBaseParam = new DevExpress.XtraEditors.PanelControl();
         lblDataSource = new DevExpress.XtraEditors.LabelControl();
         panelPopup = new DevExpress.XtraEditors.PopupContainerControl();
         editingGroup = new DevExpress.XtraEditors.GroupControl();
         panelValueOrReestr = new DevExpress.XtraEditors.PanelControl();
         lookUpEditOperator = new DevExpress.XtraEditors.LookUpEdit();
         labelOperator = new DevExpress.XtraEditors.LabelControl();
         valueOrReestrContainerOperator = new AutoGRAPHShell.UI.Modules.DeviceDataHandler.ValueOrReestrPopupContainer();
         panelParam2 = new DevExpress.XtraEditors.PanelControl();
         labelParam2 = new DevExpress.XtraEditors.LabelControl();
         valueOrReestrContainerParam2 = new AutoGRAPHShell.UI.Modules.DeviceDataHandler.ValueOrReestrPopupContainer();
         labelParam2RangeInfo = new DevExpress.XtraEditors.LabelControl();
         panelParam = new DevExpress.XtraEditors.PanelControl();
         valueOrReestrContainerParam1 = new AutoGRAPHShell.UI.Modules.DeviceDataHandler.ValueOrReestrPopupContainer();
         labelParam1RangeInfo = new DevExpress.XtraEditors.LabelControl();
         labelParam1 = new DevExpress.XtraEditors.LabelControl();
         buttonCommit = new DevExpress.XtraEditors.SimpleButton();
         paramTree = new DevExpress.XtraTreeList.TreeList();
         treeListColumnTitle = new DevExpress.XtraTreeList.Columns.TreeListColumn();
         ContainerEditParam = new DevExpress.XtraEditors.PopupContainerEdit();
         panelMain = new DevExpress.XtraEditors.PanelControl();
         ((System.ComponentModel.ISupportInitialize)panelLeft).BeginInit();
         ((System.ComponentModel.ISupportInitialize)panelBaseParam).BeginInit();
         panelBaseParam.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)panelPopup).BeginInit();
         panelPopup.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)editingGroup).BeginInit();
         editingGroup.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)panelValueOrReestr).BeginInit();
         panelValueOrReestr.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)lookUpEditOperator.Properties).BeginInit();
         ((System.ComponentModel.ISupportInitialize)valueOrReestrContainerOperator.Properties).BeginInit();
         ((System.ComponentModel.ISupportInitialize)panelParam2).BeginInit();
         panelParam2.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)valueOrReestrContainerParam2.Properties).BeginInit();
         ((System.ComponentModel.ISupportInitialize)panelParam).BeginInit();
         panelParam.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)valueOrReestrContainerParam1.Properties).BeginInit();
         ((System.ComponentModel.ISupportInitialize)paramTree).BeginInit();
         ((System.ComponentModel.ISupportInitialize)ContainerEditParam.Properties).BeginInit();
         ((System.ComponentModel.ISupportInitialize)panelMain).BeginInit();
         SuspendLayout();
         // 
         // defaultToolTipController1
         // 
         defaultToolTipController1.DefaultController.GetActiveObjectInfo += OnToolTipGetActiveObjectInfo;
         // 
         // panelLeft
         // 
         this.defaultToolTipController1.SetAllowHtmlText(panelLeft, DevExpress.Utils.DefaultBoolean.Default);
         panelLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
         panelLeft.Location = new System.Drawing.Point(0, 0);
         panelLeft.Name = "panelLeft";
         panelLeft.Size = new System.Drawing.Size(92, 344);
         panelLeft.TabIndex = 9;
         // 
         // panelBaseParam
         // 
         this.defaultToolTipController1.SetAllowHtmlText(panelBaseParam, DevExpress.Utils.DefaultBoolean.Default);
         panelBaseParam.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         panelBaseParam.Controls.Add(lblDataSource);
         panelBaseParam.Controls.Add(panelPopup);
         panelBaseParam.Controls.Add(ContainerEditParam);
         panelBaseParam.Dock = System.Windows.Forms.DockStyle.Left;
         panelBaseParam.Location = new System.Drawing.Point(92, 0);
         panelBaseParam.Name = "panelBaseParam";
         panelBaseParam.Size = new System.Drawing.Size(456, 344);
         panelBaseParam.TabIndex = 10;
         // 
         // lblDataSource
         // 
         lblDataSource.Location = new System.Drawing.Point(6, 8);
         lblDataSource.Name = "lblDataSource";
         lblDataSource.Size = new System.Drawing.Size(62, 13);
         lblDataSource.TabIndex = 19;
         lblDataSource.Text = "<выбор даты>";
         // 
         // panelPopup
         // 
         this.defaultToolTipController1.SetAllowHtmlText(panelPopup, DevExpress.Utils.DefaultBoolean.Default);
         panelPopup.Controls.Add(editingGroup);
         panelPopup.Controls.Add(paramTree);
         panelPopup.Location = new System.Drawing.Point(17, 67);
         panelPopup.Name = "panelPopup";
         panelPopup.Size = new System.Drawing.Size(577, 251);
         panelPopup.TabIndex = 10;
         // 
         // editingGroup
         // 
         editingGroup.Controls.Add(panelValueOrReestr);
         editingGroup.Controls.Add(panelParam2);
         editingGroup.Controls.Add(panelParam);
         editingGroup.Controls.Add(buttonCommit);
         editingGroup.Dock = System.Windows.Forms.DockStyle.Fill;
         editingGroup.Location = new System.Drawing.Point(350, 0);
         editingGroup.Name = "groupControl1";
         editingGroup.Size = new System.Drawing.Size(227, 251);
         editingGroup.TabIndex = 16;
         editingGroup.Text = "Выбранный параметр";
         editingGroup.ToolTipController = defaultToolTipController1.DefaultController;
         // 
         // panelValueOrReestr
         // 
         this.defaultToolTipController1.SetAllowHtmlText(panelValueOrReestr, DevExpress.Utils.DefaultBoolean.Default);
         panelValueOrReestr.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         panelValueOrReestr.Controls.Add(lookUpEditOperator);
         panelValueOrReestr.Controls.Add(labelOperator);
         panelValueOrReestr.Controls.Add(valueOrReestrContainerOperator);
         panelValueOrReestr.Dock = System.Windows.Forms.DockStyle.Top;
         panelValueOrReestr.Location = new System.Drawing.Point(2, 149);
         panelValueOrReestr.Name = "panelValueOrReestr";
         panelValueOrReestr.Size = new System.Drawing.Size(223, 59);
         panelValueOrReestr.TabIndex = 21;
         // 
         // lookUpEditOperator
         // 
         lookUpEditOperator.Location = new System.Drawing.Point(11, 31);
         lookUpEditOperator.Name = "lookUpEditOperator";
         lookUpEditOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
         lookUpEditOperator.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display") });
         lookUpEditOperator.Properties.DisplayMember = "Display";
         lookUpEditOperator.Properties.KeyMember = "Value";
         lookUpEditOperator.Properties.NullText = "";
         lookUpEditOperator.Properties.ValueMember = "Value";
         lookUpEditOperator.Size = new System.Drawing.Size(44, 20);
         lookUpEditOperator.TabIndex = 22;
         // 
         // labelOperator
         // 
         labelOperator.Location = new System.Drawing.Point(11, 6);
         labelOperator.Name = "labelOperator";
         labelOperator.Size = new System.Drawing.Size(43, 13);
         labelOperator.TabIndex = 18;
         labelOperator.Text = "Оператор";
         // 
         // valueOrReestrContainerOperator
         // 
         valueOrReestrContainerOperator.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
         valueOrReestrContainerOperator.Location = new System.Drawing.Point(61, 31);
         valueOrReestrContainerOperator.Name = "valueOrReestrContainerOperator";
         valueOrReestrContainerOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
         valueOrReestrContainerOperator.Properties.IsFloat = false;
         valueOrReestrContainerOperator.Properties.MaxValue = null;
         valueOrReestrContainerOperator.Properties.MinValue = null;
         valueOrReestrContainerOperator.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
         valueOrReestrContainerOperator.Properties.ShowPopupCloseButton = false;
         valueOrReestrContainerOperator.Size = new System.Drawing.Size(152, 20);
         valueOrReestrContainerOperator.TabIndex = 18;
         // 
         // panelParam2
         // 
         this.defaultToolTipController1.SetAllowHtmlText(panelParam2, DevExpress.Utils.DefaultBoolean.Default);
         panelParam2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         panelParam2.Controls.Add(labelParam2);
         panelParam2.Controls.Add(valueOrReestrContainerParam2);
         panelParam2.Controls.Add(labelParam2RangeInfo);
         panelParam2.Dock = System.Windows.Forms.DockStyle.Top;
         panelParam2.Location = new System.Drawing.Point(2, 84);
         panelParam2.Name = "panelParam2";
         panelParam2.Size = new System.Drawing.Size(223, 65);
         panelParam2.TabIndex = 20;
         // 
         // labelParam2
         // 
         labelParam2.Location = new System.Drawing.Point(11, 3);
         labelParam2.Name = "labelParam2";
         labelParam2.Size = new System.Drawing.Size(63, 13);
         labelParam2.TabIndex = 13;
         labelParam2.Text = "  ";
         // 
         // valueOrReestrContainerParam2
         // 
         valueOrReestrContainerParam2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
         valueOrReestrContainerParam2.Location = new System.Drawing.Point(11, 38);
         valueOrReestrContainerParam2.Name = "valueOrReestrContainerParam2";
         valueOrReestrContainerParam2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
         valueOrReestrContainerParam2.Properties.IsFloat = false;
         valueOrReestrContainerParam2.Properties.MaxValue = null;
         valueOrReestrContainerParam2.Properties.MinValue = null;
         valueOrReestrContainerParam2.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
         valueOrReestrContainerParam2.Properties.ShowPopupCloseButton = false;
         valueOrReestrContainerParam2.Size = new System.Drawing.Size(202, 20);
         valueOrReestrContainerParam2.TabIndex = 17;
         // 
         // labelParam2RangeInfo
         // 
         labelParam2RangeInfo.Location = new System.Drawing.Point(11, 19);
         labelParam2RangeInfo.Name = "labelParam2RangeInfo";
         labelParam2RangeInfo.Size = new System.Drawing.Size(44, 13);
         labelParam2RangeInfo.TabIndex = 15;
         labelParam2RangeInfo.Text = "допуск: ";
         // 
         // panelParam
         // 
         this.defaultToolTipController1.SetAllowHtmlText(panelParam, DevExpress.Utils.DefaultBoolean.Default);
         panelParam.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         panelParam.Controls.Add(valueOrReestrContainerParam1);
         panelParam.Controls.Add(labelParam1RangeInfo);
         panelParam.Controls.Add(labelParam1);
         panelParam.Dock = System.Windows.Forms.DockStyle.Top;
         panelParam.Location = new System.Drawing.Point(2, 20);
         panelParam.Name = "panelParam";
         panelParam.Size = new System.Drawing.Size(223, 64);
         panelParam.TabIndex = 19;
         // 
         // valueOrReestrContainerParam1
         // 
         valueOrReestrContainerParam1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
         valueOrReestrContainerParam1.Location = new System.Drawing.Point(11, 38);
         valueOrReestrContainerParam1.Name = "valueOrReestrContainerParam1";
         valueOrReestrContainerParam1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
         valueOrReestrContainerParam1.Properties.IsFloat = false;
         valueOrReestrContainerParam1.Properties.MaxValue = null;
         valueOrReestrContainerParam1.Properties.MinValue = null;
         valueOrReestrContainerParam1.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
         valueOrReestrContainerParam1.Properties.ShowPopupCloseButton = false;
         valueOrReestrContainerParam1.Size = new System.Drawing.Size(202, 20);
         valueOrReestrContainerParam1.TabIndex = 16;
         // 
         // labelParam1RangeInfo
         // 
         labelParam1RangeInfo.Location = new System.Drawing.Point(11, 19);
         labelParam1RangeInfo.Name = "labelParam1RangeInfo";
         labelParam1RangeInfo.Size = new System.Drawing.Size(44, 13);
         labelParam1RangeInfo.TabIndex = 14;
         labelParam1RangeInfo.Text = "допуск: ";
         // 
         // labelParam1
         // 
         labelParam1.Location = new System.Drawing.Point(11, 3);
         labelParam1.Name = "labelParam1";
         labelParam1.Size = new System.Drawing.Size(63, 13);
         labelParam1.TabIndex = 11;
         labelParam1.Text = "  ";
         // 
         // buttonCommit
         // 
         buttonCommit.Location = new System.Drawing.Point(58, 220);
         buttonCommit.Name = "buttonCommit";
         buttonCommit.Size = new System.Drawing.Size(75, 23);
         buttonCommit.TabIndex = 18;
         buttonCommit.Text = "Применить";
         buttonCommit.Click += OnCommitClick;
         // 
         // paramTree
         // 
         paramTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { treeListColumnTitle });
         paramTree.DataSource = null;
         paramTree.Dock = System.Windows.Forms.DockStyle.Left;
         paramTree.KeyFieldName = "ParamGuid";
         paramTree.Location = new System.Drawing.Point(0, 0);
         paramTree.Name = "treeListPackages";
         paramTree.OptionsBehavior.Editable = false;
         paramTree.OptionsBehavior.ReadOnly = true;
         paramTree.OptionsCustomization.AllowBandMoving = false;
         paramTree.OptionsCustomization.AllowBandResizing = false;
         paramTree.OptionsCustomization.AllowColumnMoving = false;
         paramTree.OptionsCustomization.AllowColumnResizing = false;
         paramTree.OptionsCustomization.AllowQuickHideColumns = false;
         paramTree.OptionsCustomization.ShowBandsInCustomizationForm = false;
         paramTree.OptionsFind.AlwaysVisible = true;
         paramTree.OptionsFind.FindDelay = 500;
         paramTree.OptionsFind.ShowClearButton = false;
         paramTree.OptionsFind.ShowCloseButton = false;
         paramTree.OptionsFind.ShowFindButton = false;
         paramTree.OptionsLayout.AddNewColumns = false;
         paramTree.OptionsMenu.EnableColumnMenu = false;
         paramTree.OptionsMenu.EnableFooterMenu = false;
         paramTree.OptionsSelection.EnableAppearanceFocusedCell = false;
         paramTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.CellFocus;
         paramTree.OptionsView.ShowColumns = false;
         paramTree.OptionsView.ShowFirstLines = false;
         paramTree.OptionsView.ShowHorzLines = false;
         paramTree.OptionsView.ShowIndicator = false;
         paramTree.ParentFieldName = "ParentParamGuid";
         paramTree.Size = new System.Drawing.Size(350, 251);
         paramTree.TabIndex = 17;
         paramTree.FocusedNodeChanged += UpdateEditorsForFocusedNode;
         paramTree.CustomColumnSort += OnParamTreeCustomColumnSort;
         paramTree.NodesReloaded += OnParamTreeNodesReloaded;
         paramTree.MouseClick += OnParamTreeMouseClick;
         // 
         // treeListColumnTitle
         // 
         treeListColumnTitle.FieldName = "ParamDescription";
         treeListColumnTitle.Name = "treeListColumnTitle";
         treeListColumnTitle.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
         treeListColumnTitle.SortOrder = System.Windows.Forms.SortOrder.Ascending;
         treeListColumnTitle.Visible = true;
         treeListColumnTitle.VisibleIndex = 0;
         // 
         // ContainerEditParam
         // 
         ContainerEditParam.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
         ContainerEditParam.Location = new System.Drawing.Point(6, 27);
         ContainerEditParam.Name = "ContainerEditParam";
         ContainerEditParam.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
         ContainerEditParam.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None);
         ContainerEditParam.Properties.PopupControl = panelPopup;
         ContainerEditParam.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
         ContainerEditParam.Properties.PopupSizeable = false;
         ContainerEditParam.Properties.ShowPopupCloseButton = false;
         ContainerEditParam.Properties.ValidateOnEnterKey = true;
         ContainerEditParam.Size = new System.Drawing.Size(444, 20);
         ContainerEditParam.TabIndex = 9;
         ContainerEditParam.QueryResultValue += OnContainerEditQueryResultValue;
         // 
         // panelMain
         // 
         this.defaultToolTipController1.SetAllowHtmlText(panelMain, DevExpress.Utils.DefaultBoolean.Default);
         panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
         panelMain.Location = new System.Drawing.Point(548, 0);
         panelMain.Name = "panelMain";
         panelMain.Size = new System.Drawing.Size(103, 344);
         panelMain.TabIndex = 11;
         // 
         // BasicItemUC
         // 
         this.defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
         AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         Controls.Add(panelMain);
         Controls.Add(panelBaseParam);
         Controls.Add(panelLeft);
         Name = "BasicItemUC";
         Size = new System.Drawing.Size(705, 365);
         Load += OnControlLoad;
         Controls.SetChildIndex(panelLeft, 0);
         Controls.SetChildIndex(panelBaseParam, 0);
         Controls.SetChildIndex(panelMain, 0);
         ((System.ComponentModel.ISupportInitialize)panelLeft).EndInit();
         ((System.ComponentModel.ISupportInitialize)panelBaseParam).EndInit();
         panelBaseParam.ResumeLayout(false);
         panelBaseParam.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)panelPopup).EndInit();
         panelPopup.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)editingGroup).EndInit();
         editingGroup.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)panelValueOrReestr).EndInit();
         panelValueOrReestr.ResumeLayout(false);
         panelValueOrReestr.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)lookUpEditOperator.Properties).EndInit();
         ((System.ComponentModel.ISupportInitialize)valueOrReestrContainerOperator.Properties).EndInit();
         ((System.ComponentModel.ISupportInitialize)panelParam2).EndInit();
         panelParam2.ResumeLayout(false);
         panelParam2.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)valueOrReestrContainerParam2.Properties).EndInit();
         ((System.ComponentModel.ISupportInitialize)panelParam).EndInit();
         panelParam.ResumeLayout(false);
         panelParam.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)valueOrReestrContainerParam1.Properties).EndInit();
         ((System.ComponentModel.ISupportInitialize)paramTree).EndInit();
         ((System.ComponentModel.ISupportInitialize)ContainerEditParam.Properties).EndInit();
         ((System.ComponentModel.ISupportInitialize)panelMain).EndInit();
         ResumeLayout(false);
      }

      /// <summary>
      /// Predicate for FirstOrDefault in BuildExpressionText; it matches the lookup item whose
      /// Value equals selectedOperator.
      /// </summary>
      private bool IsSelectedOperator(AGInterfaces.LookUpEditItem item)
      {
         return (Operator)(item.Value) == selectedOperator;
      }

      /// <summary>
      /// Same comparison as IsSelectedOperator, used when the popup closes.
      /// </summary>
      private bool IsCurrentOperator(AGInterfaces.LookUpEditItem item)
      {
         return (Operator)(item.Value) == selectedOperator;
      }
   }
}
