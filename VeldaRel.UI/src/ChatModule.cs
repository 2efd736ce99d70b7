/*
 * Connects a single Chat object to the shell's UI module interfaces. External callers reach it
 * through pass-through methods that send files and read message ids. Settings, state and server
 * events from the shell decide when the chat panel is built, when loaders are added or removed,
 * and when the panel's buttons are disabled. The panel field stays null until GetModuleControls is
 * called with ModComChat, and each path that uses the panel checks for that first, so earlier
 * calls only reach the Chat object.
 */
using AGInterfaces;
using AGInterfaces.UI;
using VeldaRel.UI.Panels;
using System;
using System.Collections.Generic;

namespace VeldaRel.UI
{
    public class ChatModule : global::VeldaRel.ChatModule, AGInterfaces.UI.IViewer, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.UI.IChat
    {
        /// <summary>
        /// The single Chat instance that every panel created here wraps; sending, loading and
        /// settings all go through it.
        /// </summary>
        protected readonly Chat _chat = new Chat();

        /// <summary>
        /// Assigned only in GetModuleControls for ModComChat; while it is null, several methods
        /// stop early or report that sending is impossible.
        /// </summary>
        private ChatPanel _chatPanel;

        /// <summary>
        /// The shell argument is unused; the ids come from the chat alone.
        /// </summary>
        public Guid[] GetMessageArray(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            return _chat.GetMessageArray();
        }

        public void ExternalSendingFiles(string[] filePaths)
        {
            _chat.SendFile(filePaths);
        }

        public void ExternalSendingFiles(Guid deviceId, string[] filePaths)
        {
            _chat.SendFile(deviceId, filePaths);
        }

        public void ExternalSendingFiles(Dictionary<string, byte[]> files)
        {
            _chat.SendFile(files);
        }

        public void ExternalSendingFiles(Guid deviceId, Dictionary<string, byte[]> files)
        {
            _chat.SendFile(deviceId, files);
        }

        /// <summary>
        /// Returns false until a panel has been built, even if the chat reports that sending is not
        /// blocked.
        /// </summary>
        public bool CheckAbilitySending()
        {
            return !_chat.IsSendingBlocked() && _chatPanel != null;
        }

        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object devComSettingsObject)
        {
            switch (type)
            {
                case SettingsType.ModComChat:
                    // Hands the shell to the chat, then builds a new panel and stores it,
                    // replacing any earlier panel.
                    _chat.SetShell(baseShellProvider);

                    return new ModuleControl[] { _chatPanel = new ChatPanel(_chat, baseShellProvider) };

                // Individual module settings produce the two option sheets only for the Module
                // element; other elements break out and get null.
                case SettingsType.ModInd:
                    if (element == ElementType.Module)
                    {
                        return new ModuleControl[]
                        {
                            new ChatModIndOptPathsSheet(),
                            new ChatModIndOptSheet(),
                        };
                    }

                    break;
            }

            // Every other settings type, or ModInd for a non-module element, yields null.
            return null;
        }

        public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            _chat.Stop();
        }

        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            // Stored on every change, so the error log below uses the current shell.
            _shell = shellProvider;

            if (element == ElementType.Module)
            {
                if (types.HasFlag(SettingsType.ModInd))
                {
                    // Reads only the first item returned; if it is not ModIndSettings, the chat
                    // keeps its previous settings and an error is logged instead.
                    if (shellProvider.GetMySettings(SettingsType.ModInd, element, default, InheritType.NotInherited)[0] is ModIndSettings indSettings)
                    {
                        _chat.SetSettings(indSettings);
                    }

                    else
                    {
                        _shell.Logger.LogError(global::u.kf(7423));
                    }
                }
            }

            if (element == ElementType.Device)
            {
                // A device or state change refreshes the chat's device ids.
                if (types.HasFlag(SettingsType.Device) || types.HasFlag(SettingsType.State))
                {
                    _chat.SetDeviceGuids();
                }
            }

            if (element == ElementType.Module)
            {
                // Start-up continues only for a module state change while the chat is not working
                // and a panel exists. For example, a state change with IsWorking true returns
                // here, and no sound or loaders are added.
                if (!types.HasFlag(SettingsType.State) || _chat.IsWorking)
                {
                    return;
                }

                else if (_chatPanel == null)
                {
                    return;
                }

                _chat.LoadAsyncSound();

                // The cast requires the shell to also implement the UI shell interface.
                _chat.AddLoaders((AGInterfaces.UI.IAutoGRAPHShell)shellProvider);

                _chatPanel.DisableButtons();
            }
        }

        public void ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog serverLog, HostSetting hostSettings, Guid senderGuid)
        {
            // Removal only drops this host's loaders and skips all panel work.
            if (serverLog == AGInterfaces.UI.ServerLog.Removed)
            {
                _chat.RemoveLoaders(hostSettings);

                return;
            }

            // The loader is added even when no panel exists yet; only the panel refresh depends on
            // it.
            _chat.AddNewLoader(hostSettings, shellProvider);

            if (_chatPanel == null)
            {
                return;
            }

            _chatPanel.LoadServer();

            // After the reload, buttons stay disabled while the chat is not working.
            if (!_chat.IsWorking)
            {
                _chatPanel.DisableButtons();
            }
        }

        public override void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            // Base handling always runs; the panel reloads only if its window handle exists and
            // the change concerns the report list or report working state.
            base.InvalidSources(shellProvider, changeType, senderGuid);

            if (_chatPanel == null || !_chatPanel.IsHandleCreated)
            {
                return;
            }

            if (changeType == SourceChangeType.ReportsList ||
                changeType == SourceChangeType.ReportsWorking)
            {
                _chatPanel.LoadServer();
            }
        }

        /// <summary>
        /// This viewer tracks no group, device or geofence, so both lookups return Guid.Empty.
        /// </summary>
        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            return Guid.Empty;
        }

        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            return Guid.Empty;
        }

        /// <summary>
        /// Entry selection has no effect on the chat.
        /// </summary>
        void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int entryIndex, DateTime time, PositionType positionType, bool center, bool update, ReportTimeSpanAndType reportTimeSpan)
        {

        }

        void AGInterfaces.UI.IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int entryIndex, DateTime time, PositionType positionType, bool center, bool update, ReportTimeSpanAndType reportTimeSpan)
        {

        }
    }
}
