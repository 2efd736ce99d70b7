using System.Collections.Generic;
using System.Linq;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    /// <summary>What the identifiers' and the engines' wizards offer to read from.</summary>
    public static partial class Extenders
    {
        /// <summary>What an identifier can be read from: the designer's expressions that take no values, other than identifiers.</summary>
        public static List<DesignerParamExpression> GetIdentifiersDS(List<DesignerParam> designerParams, AGInterfaces.UI.IAutoGRAPHShell shell, System.Guid currGuid)
        {
            return GetSensorsDS(designerParams, shell, currGuid).Where(e => e.ParamGroupType != ParamGroupType.ID).ToList();
        }

        /// <summary>What an engine's motohours are counted by: the designer's sensors that take no values (the engine runs while one is on).</summary>
        public static List<DesignerParamExpression> GetEngineMotohoursDS(List<DesignerParam> designerParams, AGInterfaces.UI.IAutoGRAPHShell shell, System.Guid currGuid)
        {
            return GetSensorsDS(designerParams, shell, currGuid).Where(e => e.ParamGroupType == ParamGroupType.Sensor).ToList();
        }

        /// <summary>What an engine's rotations are read from: the designer's rotation expressions that take no values.</summary>
        public static List<DesignerParamExpression> GetEngineRotationDS(List<DesignerParam> designerParams, AGInterfaces.UI.IAutoGRAPHShell shell, System.Guid currGuid)
        {
            return GetSensorsDS(designerParams, shell, currGuid).Where(e => e.ParamGroupType == ParamGroupType.Rotation).ToList();
        }
    }
}
