using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public static partial class Extenders
    {
        /// <summary>
        /// What a consumption can be counted from: the device's own parameters (base parameters, by their field) and the
        /// designer's expressions that take no values.
        /// </summary>
        public static List<DesignerParamExpression> GetCountersDS(List<DesignerParam> designerParams, AGInterfaces.IAutoGRAPHShell shell, Guid currGuid)
        {
            return GetCanConsumptionDS(designerParams, shell, currGuid);
        }

        /// <summary>
        /// What a consumption by frequency is worked out from: the device's own parameters, when the device is given, and
        /// the designer's expressions that take no values.
        /// </summary>
        public static List<DesignerParamExpression> GetCanConsumptionDS(List<DesignerParam> designerParams, AGInterfaces.IAutoGRAPHShell shell, Guid? currGuid)
        {
            var result = new List<DesignerParamExpression>();
            CalcPrmsSettings calcPrms = currGuid == null || shell == null ? null
                : shell.GetMySettings(SettingsType.Calc, ElementType.Calc, currGuid.Value, InheritType.TempOnly).OfType<CalcPrmsSettings>().FirstOrDefault();
            if (calcPrms?.parameters != null)
                result.AddRange(calcPrms.parameters.OfType<DeviceParameter>().Where(p => !p.byDesigner)
                    .Select(p => new DesignerParamExpression { paramType = ParamType.BaseParam, ParamField = p.name, ParamDescription = string.IsNullOrEmpty(p.caption) ? p.name : p.caption }));
            result.AddRange(GetSensorsDS(designerParams, shell as AGInterfaces.UI.IAutoGRAPHShell, currGuid ?? Guid.Empty));
            return result;
        }
    }
}
