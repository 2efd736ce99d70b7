using System;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards;
using DevExpress.XtraTreeList;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel
    {
        /// <summary>
        /// The tree's focus moved: what the editors show is kept in the parameter left, and the editors and the wizard
        /// of the parameter's kind are shown for the one focused.
        /// </summary>
        private void ShowFocusedParam(object sender, FocusedNodeChangedEventArgs e)
        {
            SaveNodeSettings(e.OldNode);
            if (paramTree.FocusedNode != null)
                selectedParamGuid = (Guid)paramTree.FocusedNode.GetValue(guidColumn);
            Synchronizer.designerParamsList = designerParams;
            AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, Shell);
            ShowParamEditors(GetParamFromNode(paramTree.FocusedNode));
        }

        /// <summary>
        /// Fills the editors with the parameter's name and caption and, for an expression, its units and ordinate captions,
        /// colour and thickness, and shows its wizard with its settings.
        /// </summary>
        private void ShowParamEditors(DesignerParam param)
        {
            foreach (Control shown in scrollHost.Controls.Cast<Control>().ToList())
                shown.Dispose();
            DesignerParamExpression expression = param as DesignerParamExpression;
            BasicUC wizard = expression == null ? null : CreateWizard(expression);
            SetSettingsVisible(wizard != null);
            ShowMainSettings(expression);
            if (param == null)
                return;
            nameEdit.EditValue = param.ParamField;
            descriptionEdit.EditValue = param.ParamDescription;
            if (expression == null)
                return;
            expressionEdit.EditValue = expression.UnitsCaption;
            formulaEdit.EditValue = expression.OrdinateCaption;
            colorEdit.EditValue = expression.GraphColor;
            thicknessEdit.EditValue = (decimal)expression.Thickness;
            if (wizard == null)
                return;
            wizard.UCType = expression.ParamGroupType;
            wizard.Dock = DockStyle.Top;
            scrollHost.Controls.Add(wizard);
            wizard.RestoreSettings(expression.Settings); // none yet: the wizard sets its defaults
        }

        /// <summary>
        /// The wizard of the expression's kind (a sensor's, and the common group's parts each have their own); null for a kind without one.
        /// </summary>
        private BasicUC CreateWizard(DesignerParamExpression expression)
        {
            BasicUC levelWizard = CreateLevelWizard(expression);
            if (levelWizard != null)
                return levelWizard;
            if (expression.ParamGroupType == ParamGroupType.Sensor)
                return new SensorUC(Shell, ownGuid, designerParams, expression) { TypeOfOperator = OperatorType.FirstTerminal }; // shown alone: its expression's first part, as the wizards' container makes it
            if (expression.ParamGroupType == ParamGroupType.Consumption)
                return new ConsumptionUC(Shell, ownGuid, designerParams, expression) { TypeOfOperator = OperatorType.FirstTerminal };
            BasicUC groupWizard = CreateGroupWizard(expression);
            if (groupWizard != null)
                return groupWizard;
            switch (expression.ParamGroupType == ParamGroupType.Common ? expression.CommonChildType : CommonChildType.None)
            {
                case CommonChildType.Speed:
                    return new SpeedUC(Shell, ownGuid, designerParams, expression);
                case CommonChildType.AreaCalculation:
                    return new AreasUC(Shell, ownGuid, designerParams, expression);
                case CommonChildType.WorkingTimeControl:
                    return new WorkingTimeControlUC(Shell, ownGuid, designerParams, expression);
                case CommonChildType.TableParams:
                    return new TableParamsUC(Shell, ownGuid, designerParams, expression);
                case CommonChildType.FinalParams:
                    return new FinalParamsUC(Shell, ownGuid, designerParams, expression);
                case CommonChildType.DrivingQuality:
                    return new DrivingQualityUC(Shell, ownGuid, designerParams, expression, Synchronizer, pendingCount);
                case CommonChildType.TechControl:
                    return new TechControlUC(Shell, ownGuid, designerParams, expression, Synchronizer);
            }
            return null;
        }
    }
}
