using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel
    {
        /// <summary>The wizard of a tank (read from a level) or of a level of the groups LevelUC reads (fuel level, pressure, rotation, level); null for another kind.</summary>
        private BasicUC CreateLevelWizard(DesignerParamExpression expression)
        {
            switch (expression.ParamGroupType)
            {
                case ParamGroupType.Tanks:
                    return new TankUC(Shell, ownGuid, designerParams, expression) { TypeOfOperator = OperatorType.FirstTerminal }; // shown alone, as the sensor's: its expression's first part
                case ParamGroupType.FuelLevel:
                case ParamGroupType.Pressure:
                case ParamGroupType.Rotation:
                case ParamGroupType.Level:
                    return new LevelUC(Shell, ownGuid, designerParams, expression) { TypeOfOperator = OperatorType.FirstTerminal };
            }
            return null;
        }

        /// <summary>
        /// Shows in the head panel the main settings page of the expression's kind (a sensor's, a level's, a temperature's, a consumption's) with
        /// its main settings; none (the panel hidden) for another kind or no expression. What it shows is kept in the
        /// expression when the focus leaves it (SaveNodeSettings).
        /// </summary>
        private void ShowMainSettings(DesignerParamExpression expression)
        {
            foreach (Control shown in editPanel.Controls.Cast<Control>().ToList())
                shown.Dispose();
            BasicMainSettingsUC page = null;
            switch (expression?.ParamGroupType)
            {
                case ParamGroupType.Sensor:
                    page = new SensorMainSettingsUC(Shell, ownGuid, designerParams, expression);
                    break;
                case ParamGroupType.FuelLevel:
                case ParamGroupType.Level:
                    page = new LevelMainSettingsUC(Shell, ownGuid, designerParams);
                    break;
                case ParamGroupType.Temperature:
                    page = new TemperatureMainSettingsUC(Shell, ownGuid, designerParams);
                    break;
                case ParamGroupType.Consumption:
                    page = new ConsumptionMainSettingsUC(Shell, ownGuid, designerParams);
                    break;
            }
            editPanel.Visible = page != null;
            if (page == null)
                return;
            page.Dock = DockStyle.Top; // its width the panel's, its height its own (the level page changes it)
            editPanel.Controls.Add(page);
            page.RestoreSettings(expression.MainSettings);
            colorItem.MinSize = new System.Drawing.Size(colorItem.MinSize.Width, page.Height + 3);
            colorItem.MaxSize = new System.Drawing.Size(colorItem.MaxSize.Width, page.Height + 3);
        }
    }
}
