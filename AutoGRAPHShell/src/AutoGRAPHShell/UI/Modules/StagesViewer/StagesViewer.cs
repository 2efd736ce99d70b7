/*
 * Connects the stages viewer module to the shell. It hands the shell the main panel and the option
 * sheets, and it reacts to shell notifications by refreshing the panel, re-assigning the shell to
 * it or rebuilding it. Each handler fetches the module's panel list from the shell and acts only
 * on its first entry, and only when that entry is a StagesViewerPanel. FireChanges stores the
 * shell in _shellProvider before AssignShellToPanel reads it. UpdateParameters keeps the current
 * group or device Guid and source info between calls to decide whether the previous position can
 * be restored.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.StagesViewer;
using AutoGRAPHShell.UI.Modules.TripsSelector;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    public sealed class StagesViewer : AutoGRAPHShell.Modules.StagesViewer.StagesViewer, AGInterfaces.UI.IViewer, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule, AGInterfaces.IViewer
    {
        /// <summary>
        /// Server log notifications are ignored by this module.
        /// </summary>
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shell, ServerLog mode, HostSetting hostSetting, Guid senderGuid)
        {
            return;
        }
        /// <summary>
        /// The result depends on the settings type and element pair. Common with CommonSetts yields
        /// the main panel, Common with Options yields the common option sheet, and Individual with
        /// Options yields the individual tabs sheet. Any other pair returns null.
        /// </summary>
        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            if (type == SettingsType.Common && element == ElementType.CommonSetts)
            {
                // Only the first element is read, and only when it is a ModComSettings. A null,
                // empty or differently typed array leaves modComSettings null.
                var comSettingsArray = modComSettingsObject as IAutoGRAPHSettings[];

                ModComSettings modComSettings = null;
                List<PresetItem> bandsPresetsList = new List<PresetItem>();
                if (comSettingsArray != null)
                {
                    if (comSettingsArray.Length >= 1)
                    {
                        modComSettings = comSettingsArray[0] as ModComSettings;
                    }
                }
                if (modComSettings != null)
                {
                    bandsPresetsList = modComSettings.bandsPresetsList;
                }
                // Without usable settings the panel still receives an empty preset list and an
                // empty band dictionary rather than null.
                var tabs = new StagesViewerPanel
                {
                    Shell = shellProvider,
                    FixedBandInfos = modComSettings != null ? modComSettings.bandsDictionary : new Dictionary<Guid, Dictionary<string, List<AGFixedBandInfo>>>(),
                    Presets = bandsPresetsList,
                };
                return new StagesViewerPanel[] { tabs };
            }

            else if ((type == SettingsType.Common) && (element == ElementType.Options))
            {
                return new StagesViewerModComOptSheet[] { new StagesViewerModComOptSheet() };
            }

            else if ((type == SettingsType.Individual) && (element == ElementType.Options))
            {
                return new StagesViewerModIndOptTabsSheet[] { new StagesViewerModIndOptTabsSheet() };
            }
            return null;
        }
        /// <summary>
        /// Base handling runs first, then the shell is stored so that AssignShellToPanel, which
        /// reads the field, sees the current shell. For example, Common with Options only
        /// re-assigns the shell, while Individual with Options rebuilds the tabs with the fixed
        /// columns forced.
        /// </summary>
        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);

            _shellProvider = shellProvider;

            // The elements window changed the tree: elements gone are dropped from the first view.
            if (types.HasFlag(SettingsType.Structure))
            {
                RefreshPanel(shellProvider);
            }

            if (element == ElementType.Options)
            {
                if (types.HasFlag(SettingsType.Common))
                {
                    AssignShellToPanel();
                }
            }

            // The shell's sources in place (Filter), or this module's own settings changed in the options window, force the
            // fixed columns to be recreated.
            if ((types == SettingsType.Filter) || ((element == ElementType.Options) && (types.HasFlag(SettingsType.Individual))))
            {
                // Filter is compared with == rather than HasFlag, so it matches only when no other
                // flag is set in types.
                UpdateParameters(shellProvider, true);
            }
        }

        public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            base.Close(shellProvider);
            // Like the other handlers, this one checks the panel list for null but not that
            // it is non-empty.
            var shell = (AGInterfaces.UI.IAutoGRAPHShell)shellProvider;
            // Close tears the panel down in this order: tab controls released, stage controls
            // reset, then the edit form hidden.
            var tabs = shell.GetMyPanels();
            if (tabs == null)
                return;
            var panel = tabs[0] as StagesViewerPanel;
            if (panel != null)
            {
                panel.ReleaseTabControls();
                panel.ResetStagesControls();
                panel.HideEditForm();
            }
        }

        #region IViewer Members

        /// <summary>
        /// Only the entry, time and focus reach the panel; the position type, cursor flag and
        /// report span are not used here.
        /// </summary>
        void AGInterfaces.UI.IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int entry, DateTime time, PositionType currentPostionType, bool focus, bool mainCursorChanging, ReportTimeSpanAndType reportTimeSpanAndType)
        {
            var moduleControls = shellProvider.GetMyPanels();
            if (moduleControls == null)
                return;
            var panel = moduleControls[0] as StagesViewerPanel;
            if (panel != null)
            {
                panel.ApplyTimeRange(entry, time, focus);
            }
        }

        #endregion

        /// <summary>
        /// Drops elements that are no longer in the tree from the panel's first view.
        /// </summary>
        void RefreshPanel(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            var tabs = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
            if (tabs == null)
                return;
            var panel = tabs[0] as StagesViewerPanel;
            if (panel != null)
            {
                panel.RefreshFirstControl();
            }
        }

        void AssignShellToPanel()
        {
            var tabs = ((AGInterfaces.UI.IAutoGRAPHShell)_shellProvider).GetMyPanels();
            if (tabs == null)
                return;
            var panel = tabs[0] as StagesViewerPanel;
            if (panel != null)
            {
                panel.AssignShell(_shellProvider);
            }
        }

        /// <summary>
        /// The tabs are rebuilt from the individual option settings, starting at the viewer's start
        /// position.
        /// </summary>
        public override void UpdateParameters(AGInterfaces.IAutoGRAPHShell shellProvider, bool forceRecreateFixedColumns) {

            Guid currTsDeviceGuid = ((AGInterfaces.UI.ModuleProviders.IViewerProvider)shellProvider.Viewer).GetCurrentTSGroupOrDevice(out SourceInfo newSourceInfo);

            // Restoring is allowed only when the group or device Guid is unchanged and
            // SourceInfo.CanRestorePosition accepts the old and new source info. On the first call
            // the fields still hold their defaults.
            var canRestorePosition = (_currTsDeviceGuid == currTsDeviceGuid) && SourceInfo.CanRestorePosition(_currSourceInfo, newSourceInfo);

            // The stored state is updated before the panel lookup, so it follows the shell even
            // when no panel is found.
            _currTsDeviceGuid = currTsDeviceGuid;
            _currSourceInfo = newSourceInfo;

            var moduleControls = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
            if (moduleControls == null)
                return;
            var panel = moduleControls[0] as StagesViewerPanel;
            if (panel != null)
            {
                // The first individual options object is cast directly, so an object of another
                // type throws InvalidCastException.
                ModIndSettings modIndSettings = (ModIndSettings)shellProvider.GetMySettings(SettingsType.Individual, ElementType.Options)[0];
                panel.RebuildTabs(shellProvider, modIndSettings.listParamTabStages,
                    ((AGInterfaces.UI.ModuleProviders.IViewerProvider)shellProvider.Viewer).GetStartPosition(), canRestorePosition, _currTsDeviceGuid, forceRecreateFixedColumns);
            }
        }

        /// <summary>
        /// Returns the Guid last stored by UpdateParameters, which is Guid.Empty until that method
        /// has run.
        /// </summary>
        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shell) => _currTsDeviceGuid;

        /// <summary>
        /// This viewer tracks no geofence, so it always reports Guid.Empty.
        /// </summary>
        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shell) => Guid.Empty;

        /// <summary>
        /// Zero entry notifications are ignored; only SetCurrentEntry moves the panel.
        /// </summary>
        void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shell, int entry, DateTime time, PositionType currentPostionType, bool focus, bool mainCursorChanging, ReportTimeSpanAndType reportTimeSpanAndType)
        {
            return;
        }
    }
}
