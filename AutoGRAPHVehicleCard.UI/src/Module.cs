/*
 * Supplies the settings sheets and viewer hooks that the host shell asks for, on top of the base
 * vehicle-card class. GetModuleControls chooses which sheet to build from the settings type and
 * element type. FireChanges and InvalidSources first run the base handling, then refresh the
 * certificate sheet through ReloadCertSheet. That refresh and GetCurrentGroupOrDevice look only at
 * the shell's first panel, so they act only when that panel is the certificate sheet.
 */
using AGInterfaces;
using AGInterfaces.UI;
using System;

namespace AutoGRAPHVehicleCard.UI
{
    class Module
    {
    }

    sealed class VehicleCardModule : VehicleCard, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.UI.IViewer
    {
        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shell, SettingsType settingsType, ElementType elmType, ModuleControlsFlags moduleControlsFlags, object param1, object param2, object param3, object param4)
        {
            switch (settingsType)
            {
                case SettingsType.Module:
                    switch (elmType)
                    {
                        case ElementType.NonTracking:
                            return new[] { new VehicleCardModComOptSheet() };
                        case ElementType.Device:
                            // For a device in module settings, param1 must be an
                            // IAutoGRAPHSettings array whose first item is a ModComSettings. Its
                            // autosetSettings flag becomes IsSaved, and the sheet is shown
                            // read-only.
                            return new[] { new VehicleCardElmDevComOptCertSheet() { IsSaved = ((ModComSettings)((IAutoGRAPHSettings[])param1)[0]).autosetSettings, IsReadOnly = true } };
                    }
                    break;
                case SettingsType.Running:
                    // In running settings the sheet is editable and marked saved, whatever the
                    // element type.
                    return new[] { new VehicleCardElmDevComOptCertSheet() { IsSaved = true, IsReadOnly = false } };
            }
            // Any other combination, including module settings for element types other than the
            // two above, returns null rather than an empty array.
            return null;
        }

        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shell, SettingsType settingsType, ElementType elmType, PrevSettingsDelegates PrevSettings, Guid Ver)
        {
            base.FireChanges(shell, settingsType, elmType, PrevSettings, Ver);
            // Refreshes when element types changed, or when autoset changed for a device. For
            // example, Autoset alone for a NonTracking element triggers no reload.
            if (settingsType.HasFlag(SettingsType.ElementTypes) || (elmType == ElementType.Device && settingsType.HasFlag(SettingsType.Autoset)))
                ReloadCertSheet(shell);
        }

        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shell, AGInterfaces.UI.ServerLog logType, HostSetting settings, Guid deviceID)
        {
        }

        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shell)
        {
            if (shell.GetMyPanels()[0] is VehicleCardElmDevComOptCertSheet myCertSheet)
                return myCertSheet.CurrentGroupId;
            // Returned when the first panel is not the certificate sheet.
            return Guid.Empty;
        }

        void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shell, int sno, DateTime dt, PositionType ptype, bool isTest, bool onDemand, ReportTimeSpanAndType repType)
        {
        }

        void AGInterfaces.UI.IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shell, int sno, DateTime dt, PositionType ptype, bool isTest, bool onDemand, ReportTimeSpanAndType repType)
        {
        }

        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shell)
        {
            return Guid.Empty;
        }

        public override void InvalidSources(AGInterfaces.IAutoGRAPHShell shell, SourceChangeType source, Guid sourceID)
        {
            base.InvalidSources(shell, source, sourceID);
            // Only a change of this source kind reloads the sheet; other sources get just the base
            // handling.
            if (source == SourceChangeType.EmailAF) {
                ReloadCertSheet(shell);
            }
        }

        private static void ReloadCertSheet(AGInterfaces.IAutoGRAPHShell shell)
        {
            var panel = ((AGInterfaces.UI.IAutoGRAPHShell)shell).GetMyPanels()[0];
            if (panel is VehicleCardElmDevComOptCertSheet myCertSheet)
                myCertSheet.LoadFromShell(shell);
        }
    }
}
