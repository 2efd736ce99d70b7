/*
 * Adapts a stages viewer to the shell's viewer interface: it supplies the shell with a settings
 * sheet or a panel, reacts to settings changes, and loads stage data into the panel. In each case
 * it works on the first panel from the shell's GetMyPanels, and only when that panel is a
 * StagesViewerPanel. FireChanges stores the shell in _shellProvider, then may activate the first
 * stage, reassign the shell to the panel, or reload through UpdateParameters. UpdateParameters
 * remembers the current group or device guid and its source info between calls, and uses them to
 * decide whether the panel may restore its previous position.
 */
using AutoGRAPHShell.Modules.StagesViewer;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    public sealed class StagesViewer : global::AutoGRAPHShell.Modules.StagesViewer.StagesViewer, AGInterfaces.UI.IViewer
    {
        /// <summary>
        /// Log messages sent by the server have no effect on this viewer, because the body is
        /// empty.
        /// </summary>
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, ServerLog logMessage, HostSetting forHostSetting, Guid recordGuid)
        {
            // @formatter:off
            
            // @formatter:on
        }

        /// <summary>
        /// Picks the controls from the settings type together with the element, and returns null
        /// for any combination not handled below.
        /// </summary>
        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags,
            object modComSettingsObject, object modIndSettingsObject,
            object grpComSettingsObject, object elmComSettingsObject)
        {
            // @formatter:off
            ModComSettings modComSettings = null;
            List<PresetItem> bandsPresetsList = null;
            switch (type)
            {
                case SettingsType.ModuleCommonExtra:
                    {
                        // If the array is null, is empty, or its first item is not a
                        // ModComSettings, modComSettings stays null, and the panel gets an empty
                        // preset list and an empty band dictionary.
                        if (modComSettingsObject is IAutoGRAPHSettings[] rs && rs.Length >= 1)
                            modComSettings = rs[0] as ModComSettings;
                        bandsPresetsList = modComSettings != null ? modComSettings.bandsPresetsList : new List<PresetItem>();

                        StagesViewerPanel p = new StagesViewerPanel
                        {
                            shell = shellProvider,
                            bandInfoByGuid = modComSettings != null ? modComSettings.bandsDictionary : new Dictionary<Guid, Dictionary<string, List<AGFixedBandInfo>>>(),
                            PresetItems = bandsPresetsList
                        };
                        return new ModuleControl[]{p};

                    }
                // For common module settings, only the ModuleExtra element gets an options sheet;
                // any other element breaks out and falls through to the final null.
                case SettingsType.ModuleCommon:
                    {
                        switch (element)
                        {
                            case ElementType.ModuleExtra:
                                return new ModuleControl[] { new StagesViewerModComOptSheet() };
                        }
                        break;
                    }
                // Individual module settings work the same way, but give the tabbed options sheet.
                case SettingsType.ModuleIndividual:
			        switch (element)
			        {
				        case ElementType.ModuleExtra:
					        return new ModuleControl[] {new StagesViewerModIndOptTabsSheet()};
			        }
			        break;
            }
            return null;
            // @formatter:on
        }

        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            // @formatter:off
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);
            // Stored before the switch, because AssignShellToPanel reads _shellProvider and not
            // the argument.
            _shellProvider = shellProvider;
            switch (element)
            {
                case ElementType.Root:
                    // A Root change carrying the masked popup menu flag selects the first stage in
                    // the panel.
                    if (types.HasFlag(SettingsType.MaskedPopupMenu))
                        ActivateFirstStage(shellProvider);
                    break;
                case ElementType.ModuleExtra:
                    if (types.HasFlag(SettingsType.ModuleCommon))
                        AssignShellToPanel();
                    break;
            }
            // A Position change reloads stages for any element, while individual settings reload
            // them only for ModuleExtra; either way the fixed columns are recreated.
            if (types.HasFlag(SettingsType.Position) || (element == ElementType.ModuleExtra && types.HasFlag(SettingsType.ModuleIndividual)))
                UpdateParameters(shellProvider, true);
            // @formatter:on
        }

        public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            // @formatter:off
            base.Close(shellProvider);
            // The base close runs first, and the panel is then cleaned up; if there is no
            // StagesViewerPanel, there is nothing to release.
            var panels = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
            StagesViewerPanel sp = panels?[0] as StagesViewerPanel;
            if (sp == null) return;
            sp.DisposeStageControls();
            sp.RefreshAllStages();
            sp.HideEditForm();
            // @formatter:on
        }
        void AGInterfaces.UI.IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int entryIndex, DateTime currentMomentTime, PositionType retainPosition, bool getDataFromDatabase, bool forceAdjustCheckStates, ReportTimeSpanAndType rangeType)
        {
            // @formatter:off
            var panels = shellProvider.GetMyPanels();
            // Passes the entry index and moment to the panel's stage time range, with the flag
            // that says whether to fetch from the database.
            if ((panels?[0] as StagesViewerPanel)!=null)
                (panels[0] as StagesViewerPanel)?.SetStageTimeRange(entryIndex, currentMomentTime,
                    getDataFromDatabase);
            // @formatter:on
        }

        #region control candy

        private void AssignShellToPanel()
        {
            // @formatter:off
            var panels = ((AGInterfaces.UI.IAutoGRAPHShell)_shellProvider).GetMyPanels();
            if ((panels?[0] as StagesViewerPanel)!=null)
                (panels[0] as StagesViewerPanel)?.AssignShell(_shellProvider);
            // @formatter:on
        }

        private void ActivateFirstStage(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            // @formatter:off
            var panels = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
            if ((panels?[0] as StagesViewerPanel)!=null)
                (panels[0] as StagesViewerPanel)?.ActivateFirstStage();
            // @formatter:on
        }
        #endregion

        public override void UpdateParameters(AGInterfaces.IAutoGRAPHShell shellProvider, bool forceRecreateFixedColumns)
        {
            ModuleControl[] panels;
            // @formatter:off
            SourceInfo sourceInfo;
            var guid = ((IViewerProvider)shellProvider.Viewer).GetCurrentTSGroupOrDevice(out sourceInfo);
            // Computed before the fields are overwritten, so it compares against the previous
            // call: restoring is allowed only for the same guid when CanRestorePosition accepts
            // the old and new source info. Switching to another device, for example, gives false.
            bool restorePosition = _currTsDeviceGuid == guid && SourceInfo.CanRestorePosition(_currSourceInfo, sourceInfo);
            _currSourceInfo = sourceInfo;
            _currTsDeviceGuid = guid;
            panels = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
            if ((panels?[0] as StagesViewerPanel)==null)
                return;
            StagesViewerPanel p = panels[0] as StagesViewerPanel;
            // Individual settings are read for ModuleExtra with Guid.Empty and normal inheritance,
            // and their first item is cast to ModIndSettings to get the stage tab list.
            p.LoadStages(shellProvider,
                ((ModIndSettings)shellProvider.GetMySettings(SettingsType.ModuleIndividual, ElementType.ModuleExtra,
                    Guid.Empty, InheritType.Normal)[0]).listParamTabStages, ((IViewerProvider)shellProvider.Viewer).GetStartPosition(), restorePosition, _currTsDeviceGuid, forceRecreateFixedColumns);
            // @formatter:on
        }

        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            // Gives back the guid cached by the last UpdateParameters call.
            return _currTsDeviceGuid;
        }

        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            // This viewer tracks no geofence, so the result is always Guid.Empty.
            return Guid.Empty;
        }

        /// <summary>
        /// Requests for a zero entry have no effect on this viewer.
        /// </summary>
        void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int entryIndex, DateTime currentMomentTime, PositionType retainPosition, bool getDataFromDatabase, bool forceAdjustCheckStates, ReportTimeSpanAndType rangeType)
        {
        }
    }
}
