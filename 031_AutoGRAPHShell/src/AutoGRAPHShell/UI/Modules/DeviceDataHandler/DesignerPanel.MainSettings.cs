using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel
    {
        /// <summary>
        /// Shows above the wizard the first page of the expression's kind (its main settings, restored from the
        /// expression), or none; what it shows is kept in the expression when it is left (SaveNodeSettings).
        /// </summary>
        private void ShowMainSettings(DesignerParamExpression expression)
        {
            foreach (Control shown in editPanel.Controls.Cast<Control>().ToList())
                shown.Dispose();
            BasicMainSettingsUC page = expression == null ? null : CreateMainSettings(expression);
            editPanel.Visible = page != null;
            if (page == null)
                return;
            page.Dock = DockStyle.Fill;
            editPanel.Controls.Add(page);
            page.RestoreSettings(expression.MainSettings);
        }

        /// <summary>The first page of the expression's kind (a consumption's); null for a kind without one.</summary>
        private BasicMainSettingsUC CreateMainSettings(DesignerParamExpression expression)
        {
            if (expression.ParamGroupType == ParamGroupType.Consumption)
                return new ConsumptionMainSettingsUC(Shell, ownGuid, designerParams);
            return null;
        }
    }
}
