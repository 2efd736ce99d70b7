/*
 * Connects the property card to the host shell as a module. GetModuleControls supplies live
 * panels, or design-mode panels and a settings control, depending on the settings view requested.
 * The module's settings, read for OverallView, are converted to PropertyControls, whose ApplyTo
 * picks the element kind the card shows and its caption. FireChanges and InvalidSources refresh
 * the open PropertyCardPanels through ShowMyWindows, but only when a change concerns that chosen
 * kind or the settings themselves.
 */
using System;
using System.Linq;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;

namespace AutoGRAPHPropertyCard.UI
{
	public class PropertyCard : AutoGRAPHPropertyCard.PropertyCard, AGInterfaces.UI.IViewer, AGInterfaces.UI.IAutoGRAPHModule
	{
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog logger, HostSetting settings, Guid userId) { }

        /// <summary>
        /// Returns a one-element array, or null when nothing applies. SettingsType values other
        /// than Panels and ModuleInd always fall through to null.
        /// </summary>
        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            if (type == SettingsType.Panels)
            {
                // With no shell there are no settings to read, so a design-mode panel with no
                // caption is returned.
                if (baseShellProvider is null)
                    return new ModuleControl[1] { new PropertyCardPanel { DesignMode = true } };

                // Settings always come from the OverallView entry, so one ApplyTo value drives the
                // panel whatever the element argument is.
                var propertyType = ((AGInterfaces.IAutoGRAPHShell)baseShellProvider)?.GetMySettings(SettingsType.ModuleInd, ElementType.OverallView, Guid.Empty, InheritType.ThisElement).To<PropertyControls>();

                // Missing settings fall back to a new PropertyControls, and its ApplyTo then picks
                // the caption like a stored value would.
                if (propertyType is null) propertyType = new PropertyControls();
                if (propertyType.ApplyTo == ElementType.Devices)
                    return new ModuleControl[1] { new PropertyCardPanel { DesignMode = false, Text = DefaultCaptionDevices } };
                if (propertyType.ApplyTo == ElementType.GeoFences)
                    return new ModuleControl[1] { new PropertyCardPanel { DesignMode = false, Text = DefaultCaptionGF } };
                if (propertyType.ApplyTo == ElementType.ObjectTask)
                    return new ModuleControl[1] { new PropertyCardPanel { DesignMode = false, Text = DefaultCaptionTask } };
                if (propertyType.ApplyTo == ElementType.Implements)
                    return new ModuleControl[1] { new PropertyCardPanel { DesignMode = false, Text = DefaultCaptionImplement } };
                if (propertyType.ApplyTo == ElementType.Drivers)
                    return new ModuleControl[1] { new PropertyCardPanel { DesignMode = false, Text = DefaultCaptionDriver } };
                // An ApplyTo outside the five handled kinds yields no panel.
                return null;
            }
            else if (type == SettingsType.ModuleInd)
            {
                // OverallView is the element whose ModuleInd settings hold ApplyTo, so it gets the
                // UCProps control, bound to the shell.
                if (element == ElementType.OverallView)
                    return new UCProps[1] { new UCProps { shellProvider = baseShellProvider } };

                // Each concrete kind gets a design-mode preview only when it is the kind ApplyTo
                // names. For example, ApplyTo Drivers with element Devices returns null.
                if (element == ElementType.Devices)
                {
                    if (modIndSettingsObject.To<PropertyControls>().ApplyTo == element)
                        return new ModuleControl[1] { new PropertyCardPanel { DesignMode = true, Text = DefaultCaptionDevices } };
                    else
                        return null;
                }
                if (element == ElementType.GeoFences)
                {
                    if (modIndSettingsObject.To<PropertyControls>().ApplyTo == element)
                        return new ModuleControl[1] { new PropertyCardPanel { DesignMode = true, Text = DefaultCaptionGF } };
                    else
                        return null;
                }
                if (element == ElementType.ObjectTask)
                {
                    if (modIndSettingsObject.To<PropertyControls>().ApplyTo == element)
                        return new ModuleControl[1] { new PropertyCardPanel { DesignMode = true, Text = DefaultCaptionTask } };
                    else
                        return null;
                }
                if (element == ElementType.Implements)
                {
                    if (modIndSettingsObject.To<PropertyControls>().ApplyTo == element)
                        return new ModuleControl[1] { new PropertyCardPanel { DesignMode = true, Text = DefaultCaptionImplement } };
                    else
                        return null;
                }
                if (element == ElementType.Drivers)
                {
                    if (modIndSettingsObject.To<PropertyControls>().ApplyTo == element)
                        return new ModuleControl[1] { new PropertyCardPanel { DesignMode = true, Text = DefaultCaptionDriver } };
                    else
                        return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Common-settings changes refresh the panels without auto-show. A change to the card's own
        /// OverallView settings refreshes them with setAutoShow true, since ApplyTo itself may have
        /// changed.
        /// </summary>
        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            if (types.HasFlag(SettingsType.WhatHasChanged))
            {
                var modSettings = shellProvider.GetMySettings(SettingsType.ModuleInd, ElementType.OverallView, Guid.Empty, InheritType.ThisElement);
                // The array type test also rejects null. A null or empty result, or a first entry
                // that is not PropertyControls, falls back to defaults.
                var modSet = modSettings is IAutoGRAPHSettings[] && modSettings.Length >= 1 ? modSettings[0] as PropertyControls : null;
                if (modSet is null) modSet = new PropertyControls();

                // Only the element kind the card displays matters, and only when common module
                // settings are among the changed flags.
                if (element == modSet.ApplyTo)
                    if (types.HasFlag(SettingsType.ModuleComSettings))
                        ShowMyWindows(shellProvider, false);
            }

            if (types.HasFlag(SettingsType.ModuleInd))
                if (element == ElementType.OverallView)
                    ShowMyWindows(shellProvider, true);
        }

        public override void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            base.InvalidSources(shellProvider, changeType, senderGuid);

            // Settings are read again on each notification, so the current ApplyTo decides whether
            // the change is relevant.
            PropertyControls settings = shellProvider.GetMySettings(SettingsType.ModuleInd, ElementType.OverallView, Guid.Empty, InheritType.ThisElement).To<PropertyControls>() ?? new PropertyControls();

            // For example, DeviceAdded while ApplyTo is GeoFences refreshes nothing. Any change
            // type not listed here reaches default and is ignored.
            switch (changeType)
            {
                case SourceChangeType.ImplementTypesChanged:
                    if (settings.ApplyTo == ElementType.Implements)
                        ShowMyWindows(shellProvider, false);
                    break;
                case SourceChangeType.DeviceAdded:
                case SourceChangeType.DeviceDeleted:
                    if (settings.ApplyTo == ElementType.Devices)
                        ShowMyWindows(shellProvider, false);
                    break;
                case SourceChangeType.GeoFenceAdded:
                case SourceChangeType.GeoFenceDeleted:
                    if (settings.ApplyTo == ElementType.GeoFences)
                        ShowMyWindows(shellProvider, false);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The cast requires the shell to implement the UI shell interface too; otherwise it throws
        /// InvalidCastException. A null panel list is treated as empty, and panels of other types
        /// are skipped.
        /// </summary>
        internal void ShowMyWindows(AGInterfaces.IAutoGRAPHShell shellProvider, bool setAutoShow)
        {
            foreach (var p in (((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels() ?? new ModuleControl[0]).OfType<PropertyCardPanel>())
                p.RefreshPanel(shellProvider, setAutoShow);
        }

        /// <summary>
        /// The viewer members are stubs. These two report Guid.Empty as the current group, and the
        /// entry setters below do nothing.
        /// </summary>
        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider) { return Guid.Empty; }

        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shellProvider) { return Guid.Empty; }

        void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int logId, DateTime date, PositionType type, bool isLogIdBased, bool isLocal, ReportTimeSpanAndType reportTimeSpan) { }

        void AGInterfaces.UI.IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int logId, DateTime date, PositionType type, bool isLogIdBased, bool isLocal, ReportTimeSpanAndType reportTimeSpan) { }
    }
}
