/*
 * Connects a charts viewer module to the shell's UI viewer interface. It hands out option sheets
 * and the main chart panel on request, then keeps that panel in step with settings changes, source
 * changes and report time picks. The panel exists only after GetModuleControls is called for
 * moduleOptionsOpened. Until then, FireChanges and InvalidSources run only their base logic, and
 * the time setters do nothing. InvalidSources carries a flag from a source-add event to the next
 * connection-up event.
 */
using AGInterfaces;
using AGInterfaces.UI;
using System;
using System.Linq;

namespace AutoGRAPHCharts.UI
{
    public class ChartsViewer : AutoGRAPHCharts.ChartsViewer, AGInterfaces.UI.IViewer
    {
        /// <summary>
        /// Server log entries are accepted and dropped; nothing in this viewer reacts to them.
        /// </summary>
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog log, HostSetting hostSetting, Guid senderGuid)
        {

        }

        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider,
                                                 SettingsType type,
                                                 ElementType element,
                                                 ModuleControlsFlags flags,
                                                 object modComSettingsObject,
                                                 object modIndSettingsObject,
                                                 object grpComSettingsObject,
                                                 object devComSettingsObject)
        {
            // Any settings type other than the two handled below gets null, since default of an
            // array type is null.
            switch (type)
            {
                case SettingsType.modIndividualOptsEntered:
                    // Individual options give sheets only when a device is selected; groups, the
                    // system and other elements get null.
                    switch (element)
                    {
                        case ElementType.Device: // если мы выбрали устройство
                            return new ModuleControl[] { new ChartsAppearanceModIndOptSheet(), new ChartsTechModIndOptSheet() };
                        default:
                            return default(ModuleControl[]);
                    }
                case SettingsType.moduleOptionsOpened:
                    // Each call replaces visMainPanel with a new panel, so every later event
                    // drives the most recent one.
                    visMainPanel = new ChartsViewerPanel((AGInterfaces.IAutoGRAPHShell)baseShellProvider);
                    var controls = new ModuleControl[] { visMainPanel };
                    if (modIndSettingsObject != null)
                    {
                        // Only the first settings entry is used. If the array is empty,
                        // FirstOrDefault gives null, the type check fails and the panel keeps its
                        // defaults.
                        var modIndSettings = ((IAutoGRAPHSettings[])modIndSettingsObject).FirstOrDefault();
                        if (modIndSettings is ModIndSettings modSettings)
                        {
                            visMainPanel.GetSettingsAndSetThem(modSettings, (AGInterfaces.IAutoGRAPHShell)baseShellProvider);
                        }

                    }
                    return controls;
                default:
                    return default(ModuleControl[]);
            }
        }

        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider,
                                         SettingsType types,
                                         ElementType element,
                                         PrevSettingsDelegates previousSettings,
                                         Guid senderGuid)
        {
            // The base call runs first, even when no panel has been created yet.
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);
            if (visMainPanel == null) { return; }

            // These branches are exclusive and checked in order. For example, levelColors together
            // with levelBackColors at System takes only this branch, which already reloads the
            // viewer state.
            if (types.HasFlag(SettingsType.levelColors))
            {
                // цвета
                visMainPanel.SetTreeShell(shellProvider, true);
                visMainPanel.LoadViewerState(shellProvider);
            }
            else if ((types.HasFlag(SettingsType.levelBackColors) ||
                      types.HasFlag(SettingsType.levelNoDataColors)) &&
                     element == ElementType.System)
            {
                // Background and no-data colours matter only at System level, so they reload state
                // without rebuilding the tree.
                visMainPanel.LoadViewerState(shellProvider);
            }
            else if (types.HasFlag(SettingsType.modIndividualOptsEntered) && element == ElementType.Device)
            {
                // для текущего устройства
                if (previousSettings.getMyPrevSettings.Invoke(SettingsType.modIndividualOptsEntered, ElementType.Device, default(Guid), InheritType.current) is IAutoGRAPHSettings[] prevModIndSettings &&
                    prevModIndSettings != null && prevModIndSettings.Length >= 1 && prevModIndSettings[0] is ModIndSettings prevSettingsRaw &&
                    shellProvider.GetMySettings(SettingsType.modIndividualOptsEntered, ElementType.Device, default(Guid), InheritType.current)[0] is ModIndSettings newSettings &&
                    prevSettingsRaw != null && prevSettingsRaw.ColorsAutocorrection != newSettings.ColorsAutocorrection)
                {
                    // The tree is rebuilt only when ColorsAutocorrection differs between the
                    // previous and current first settings entry. Other individual-option edits
                    // skip the rebuild.
                    visMainPanel.SetTreeShell(shellProvider, true);
                }
            }

            // This check runs apart from the chain above. Any device individual-option change
            // whose first entry is ModIndSettings pushes the new settings into the panel. A
            // ColorsAutocorrection change therefore rebuilds the tree first and then applies the
            // settings.
            if (element == ElementType.Device && types.HasFlag(SettingsType.modIndividualOptsEntered) &&
                shellProvider.GetMySettings(SettingsType.modIndividualOptsEntered, ElementType.Device) is var myModIndSett &&
                myModIndSett != null && myModIndSett.Any() && myModIndSett[0] is ModIndSettings myModSetts)
            {
                if (myModSetts != null)
                {
                    visMainPanel.GetSettingsAndSetThem(myModSetts, shellProvider);
                }
            }
        }

        public override void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            base.InvalidSources(shellProvider, changeType, senderGuid);
            if (visMainPanel == null) { return; }
            // Change types not listed here do nothing beyond the base call.
            switch (changeType)
            {
                case SourceChangeType.sourceAdd:
                    visMainPanel.SetTreeShell(shellProvider, true);
                    // Sets the flag so that the next devsConnectionUp passes true to SetTreeShell.
                    // Trace: sourceAdd, then devsConnectionUp gives true; a second
                    // devsConnectionUp gives false.
                    realtimeDataHere = true;
                    break;
                case SourceChangeType.sourceRem:
                // Removing sources or reports always passes true but leaves the flag as it was.
                case SourceChangeType.reportsRem:
                    visMainPanel.SetTreeShell(shellProvider, true);
                    break;
                case SourceChangeType.devsConnectionUp:
                    // The flag is cleared after use, so only the first connection-up after an add
                    // sees true.
                    visMainPanel.SetTreeShell(shellProvider, realtimeDataHere);
                    visMainPanel.LoadViewerState(shellProvider);
                    realtimeDataHere = false;
                    break;
            }
        }

        /// <summary>
        /// Null until module options are opened; every method that uses it checks for null or uses
        /// the null-conditional operator.
        /// </summary>
        private ChartsViewerPanel visMainPanel;
        /// <summary>
        /// Используется для перерисовки без очистки сырых данных, что делает существенную нагрузку на ЛНК.
        /// </summary>
        private bool realtimeDataHere;

        #region reports

        void AGInterfaces.UI.IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider,
                                     int indexOfData,
                                     DateTime dateTime, PositionType type,
                                     bool fireOnlyStatusMessage,
                                     bool requireDetailedReport,
                                     ReportTimeSpanAndType reportMode)
        {
            if (visMainPanel == null) { return; }
            // Only dateTime is used, as the chart start time; index, position type and report
            // options are ignored.
            visMainPanel.ApplyStartTime(dateTime);
        }

        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            // Returns Guid.Empty while no panel exists.
            return visMainPanel?.SelectedDeviceId ?? Guid.Empty;
        }

        void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider,
                                  int indexOfData,
                                  DateTime dateTime,
                                  PositionType type,
                                  bool fireOnlyStatusMessage,
                                  bool requireDetailedReport,
                                  ReportTimeSpanAndType reportMode)
        {
            if (visMainPanel == null) { return; }
            // Mirrors SetCurrentEntry, but the time becomes the chart end time.
            visMainPanel.ApplyEndTime(dateTime);
        }

        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            // This viewer never reports a group or geofence selection.
            return Guid.Empty;
        }
        #endregion
    }
}
