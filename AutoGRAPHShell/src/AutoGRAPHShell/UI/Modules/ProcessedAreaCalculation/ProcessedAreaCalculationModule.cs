using System;
using AGInterfaces;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.ProcessedAreaCalculation
{
    /// <summary>
    /// The windows' part of the processed area calculation module: the sheet that edits the units of
    /// an implement (or a group of implements).
    /// </summary>
    public sealed class ProcessedAreaCalculationModule : AutoGRAPHShell.Modules.ProcessedAreaCalculation.ProcessedAreaCalculationModule, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule
    {
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog serverLog, HostSetting hostSetting, Guid serverLogTransactionGuid)
        {
        }

        /// <summary>Returns the units sheet for group-common settings of implements; null otherwise.</summary>
        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element,
                                               ModuleControlsFlags flags, object modComSettingsObject,
                                               object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            if (type != SettingsType.GroupCommon || element != ElementType.Implement)
                return null;
            return new ModuleControl[] { new ProcessedAreaCalculationGrpComOptSheet(shellProvider) };
        }
    }
}
