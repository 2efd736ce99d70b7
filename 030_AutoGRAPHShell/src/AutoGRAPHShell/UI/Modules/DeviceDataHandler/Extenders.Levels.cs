using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public static partial class Extenders
    {
        /// <summary>
        /// What a level or a tank's change can be filtered by: the designer's expressions of its filters group (kept by
        /// their guids: filtrationTuning) and those standing for a device's parameter (kept by their fields: filtration).
        /// </summary>
        public static List<DesignerParamExpression> GetLevelsFiltrationDS(this List<DesignerParam> designerParams, AGInterfaces.UI.IAutoGRAPHShell shell, Guid? currGuid)
        {
            return (designerParams ?? new List<DesignerParam>()).OfType<DesignerParamExpression>()
                .Where(e => e.ParamGroupType == ParamGroupType.FilterSettingsGroup && (e.paramType == ParamType.filtration || e.paramType == ParamType.filtrationTuning)).ToList();
        }

        /// <summary>The levels a tank can be read from: the designer's fuel level and level expressions.</summary>
        public static List<DesignerParamExpression> GetTankDS(List<DesignerParam> designerParams, AGInterfaces.UI.IAutoGRAPHShell shell, Guid currGuid)
        {
            return (designerParams ?? new List<DesignerParam>()).OfType<DesignerParamExpression>()
                .Where(e => e.ParamGroupType == ParamGroupType.FuelLevel || e.ParamGroupType == ParamGroupType.Level).ToList();
        }

        /// <summary>What a fuel level can be read from: the designer's expressions that take no values, its own group's left out.</summary>
        public static List<DesignerParam> GetFuelLevelsDS(List<DesignerParam> designerParams, AGInterfaces.UI.IAutoGRAPHShell shell, Guid currGuid) => LevelSources(designerParams, ParamGroupType.FuelLevel);

        /// <summary>What a pressure can be read from: the designer's expressions that take no values, its own group's left out.</summary>
        public static List<DesignerParam> GetPressureDS(List<DesignerParam> designerParams, AGInterfaces.UI.IAutoGRAPHShell shell, Guid currGuid) => LevelSources(designerParams, ParamGroupType.Pressure);

        /// <summary>What a rotation speed can be read from: the designer's expressions that take no values, its own group's left out.</summary>
        public static List<DesignerParam> GetRotationDS(List<DesignerParam> designerParams, AGInterfaces.UI.IAutoGRAPHShell shell, Guid currGuid) => LevelSources(designerParams, ParamGroupType.Rotation);

        /// <summary>What a level can be read from: the designer's expressions that take no values, its own group's left out.</summary>
        public static List<DesignerParam> GetLevelsDS(List<DesignerParam> designerParams, AGInterfaces.UI.IAutoGRAPHShell shell, Guid currGuid) => LevelSources(designerParams, ParamGroupType.Level);

        private static List<DesignerParam> LevelSources(List<DesignerParam> designerParams, ParamGroupType own)
        {
            return GetSensorsDS(designerParams, null, Guid.Empty).Where(e => e.ParamGroupType != own).Cast<DesignerParam>().ToList();
        }
    }
}
