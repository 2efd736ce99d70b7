using System;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    public partial class TemperatureMainSettingsUC
    {
        /// <summary>
        /// What the page shows, as RestoreSettings reads it back: the filters checked (a device's parameter by its field, an
        /// expression by its guid, as the level's page keeps them), the off bounds and delays, the least and greatest values
        /// and the diagram's limits and images.
        /// </summary>
        public override BasicMainSettings GetSettings()
        {
            var settings = new TemperatureMainSettings();
            foreach (CheckedListBoxItem item in filtrationParamsEdit.Properties.Items)
            {
                if (item.CheckState != CheckState.Checked)
                    continue;
                DesignerParamExpression filter = ParamsList.GetLevelsFiltrationDS(baseShellProvider, null).FirstOrDefault(e => e.ParamGuid == (Guid)item.Value);
                if (filter == null)
                    continue;
                if (filter.paramType == ParamType.filtration)
                    settings.FiltrationBaseParamFieldList.Add(filter.ParamField);
                else
                    settings.FiltrationExpressionGuidList.Add(filter.ParamGuid);
            }
            settings.OffUpperLimit = (decimal?)offUpperLimitEdit.EditValue;
            settings.OffLowerLimit = (decimal?)offLowerLimitEdit.EditValue;
            settings.SkipBeforeOff = (decimal)skipBeforeOffEdit.EditValue;
            settings.SkipAfterOn = (decimal)skipAfterOnEdit.EditValue;
            settings.MinValueVoRP = (ValueOrReestrParam)minValueEdit.EditValue;
            settings.MaxValueVoRP = (ValueOrReestrParam)maxValueEdit.EditValue;
            settings.LowerCriticalLimit = (decimal?)lowerCriticalLimitEdit.EditValue;
            settings.LowerCriticalImage = lowerCriticalImageEdit.EditValue?.ToString();
            settings.LowerWarningLimit = (decimal?)lowerWarningLimitEdit.EditValue;
            settings.LowerWarningImage = lowerWarningImageEdit.EditValue?.ToString();
            settings.UpperWarningLimit = (decimal?)upperWarningLimitEdit.EditValue;
            settings.UpperWarningImage = upperWarningImageEdit.EditValue?.ToString();
            settings.UpperCriticalLimit = (decimal?)upperCriticalLimitEdit.EditValue;
            settings.UpperCriticalImage = upperCriticalImageEdit.EditValue?.ToString();
            return settings;
        }
    }
}
