/*
 * Shows the message management panel in the shell and keeps its data loaders in step with server
 * events. GetModuleControls creates the panel and stores it in a field; FireChanges and ServerLog
 * do nothing until that field is set. FireChanges adds loaders for server-info modules and starts
 * the panel, while ServerLog adds or removes one loader per host.
 */
using System;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using System.Linq;
using DataLoader;
using ServerVersion = DataLoader.ServerVersion;

namespace AutoGRAPHMsgManager.UI
{
    public partial class MsgManagerModule : AutoGRAPHMsgManager.MsgManagerModule, AGInterfaces.UI.IAutoGRAPHModule
    {
        MsgManagementPanel panel;
        /// <summary>
        /// Cancellation is enabled so that Close can stop the worker with CancelAsync.
        /// </summary>
        private readonly BackgroundWorkerWithToken worker = new BackgroundWorkerWithToken { WorkerSupportsCancellation = true };

        public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            base.Close(shellProvider);
            worker.CancelAsync();
        }

        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element,
            ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, 
            object grpComSettingsObject, object devComSettingsObject)
        {
            // Returns controls to hook to specific events to update the UI.
            if (type == SettingsType.UIModule)
            {
                // The field is assigned here, so a later call replaces the panel that the other
                // methods use.
                return new ModuleControl[] { panel = new MsgManagementPanel(baseShellProvider) };
            }
            return null;
        }

        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);

            // Only device changes that carry the ProxyUpdated flag continue past this point.
            if (element != ElementType.Device || !types.HasFlag(SettingsType.ProxyUpdated))
            {
                return;
            }

            // Once the panel is loaded, it is left alone, so loaders are added only before
            // loading.
            if (panel != null && panel.Loaded)
            {
                return;
            }

            if (panel == null)
            {
                return;
            }

            var guids = shellProvider.GetModulesGuidArray(a => a is IServerInfo);

            // If no server-info modules exist, nothing is added and the panel is not started.
            if (!guids.Any())
            {
                return;
            }

            AddLoaders(shellProvider, guids);
            
            panel.Start();
        }

        public void ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog serverLog, HostSetting hostSettings, Guid senderGuid)
        {
            // Copying the field to a local means every step below works on the same panel.
            var panel = this.panel;
            if(panel == null)
            {
                return;
            }

            {
                // A host never gets a second loader: unsubscribe removes the existing one, and
                // subscribe does nothing.
                var loader = panel.GetLoader(hostSettings.Host);
                if (loader != null)
                {
                    if (serverLog == AGInterfaces.UI.ServerLog.UnSubscribe)
                    {
                        panel.RemoveLoader(loader);
                    }
                    return;
                }
                if (serverLog == AGInterfaces.UI.ServerLog.UnSubscribe)
                {
                    return;
                }
            }

            var loader2 = CreateLoader(shellProvider, hostSettings);
            if(loader2 is null)
            {
                return;
            }

            panel.AddLoader(loader2);

            if (panel != null)
            {
                panel.Start();
            }
        }

        protected static IDataLoader CreateLoader(AGInterfaces.IAutoGRAPHShell shell, HostSetting hostSettings)
        {
            // The cast requires the shell to be the UI shell type, and the new loader is attached
            // to the messages proxy.
            return ((AGInterfaces.UI.IAutoGRAPHShell)shell).ProxyProvider.AttachProxy(DataLoaderFactory.Create(ServerVersion.ASGE, hostSettings.Host, hostSettings.Port, hostSettings.Login, hostSettings.Password, false), ProxyTarget.Messages);
        }
    }
}
