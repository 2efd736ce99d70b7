/*
 * Connects the online device provider module to the shell. On a settings change it attaches the
 * module's panel to the module, or a null view when no such panel exists. When the device server
 * configuration changed, it clears the panels and reloads servers on the thread pool. Stopping the
 * loaders hands each one RefreshPanelState as its callback. Closing also clears requests on the
 * photo loader panel. Import migrates legacy host and password variables into the new application
 * and validation settings. Shell is set from the sender in FireChanges and read by the other
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider : AutoGRAPHShell.Modules.OnlineDeviceProvider.OnlineDeviceProvider, AGInterfaces.IDeviceProvider, AGInterfaces.IAutoGRAPHModule, AGInterfaces.UI.IDeviceProvider, AGInterfaces.UI.IAutoGRAPHModule, IServerInfo
    {
        internal void StopLoaders(bool cleanCondition)
        {
            // Handlers receive a snapshot array of the loaders before any are stopped, so they see
            // the set about to stop even when the list is cleared below.
            var onLoadersStoppedEvent = BeforeChangedHandlers;
            onLoadersStoppedEvent?.Invoke(Loaders.ToArray());

            // Each loader gets RefreshPanelState as its callback, so the panel state is refreshed
            // as loaders report back.
            foreach (var loader in Loaders)
                loader.Stop(RefreshPanelState);

            // With false, stopped loaders stay in the list.
            if (cleanCondition)
                Loaders.Clear();

            // Sleep(0) gives up the rest of the time slice to other ready threads.
            Thread.Sleep(0);
        }

        internal void RefreshPanelState(IServerLoader loader)
        {
            ModuleControl[] panels = Shell.GetMyPanels();
            IDeviceProviderView view;
            // Only the first panel is checked; with no panels or a panel of another type, a null
            // view takes the call, so the update needs no null checks.
            if (panels != null && panels.Any() && panels[0] is OnlineDeviceProviderPanel panel)
                view = panel;
            else
                view = new NullDeviceProviderView();
            view.UpdateState();
        }

        void AGInterfaces.IAutoGRAPHModule.FireChanges(AGInterfaces.IAutoGRAPHShell sender, SettingsType setting_type, ElementType element_type, PrevSettingsDelegates prev, Guid owner)
        {
            Shell = (AGInterfaces.UI.IAutoGRAPHShell)sender;
            ModuleControl[] panels = Shell.GetMyPanels();
            IDeviceProviderView view;
            if (panels != null && panels.Any() && panels[0] is OnlineDeviceProviderPanel panel)
                view = panel;
            else
                view = new NullDeviceProviderView();

            // Missing communication settings fall back to defaults, so the view still attaches
            // with the default view mode.
            ModComSettings settings = sender.GetMySettings(SettingsType.Communication, ElementType.Application).To<ModComSettings>() ?? new ModComSettings();
            view.Attach(this, (ViewMode)settings.viewMode);

            bool has_servers;
            // The set is locked against concurrent access; an empty set counts as no servers
            // loaded yet, which forces a reload below even when the configuration is unchanged.
            lock (DeviceIdFlags)
                has_servers = DeviceIdFlags.Any();
            var servers = sender.GetElementNodes(ElementType.Device, Guid.Empty, true);

            // A device change touching application, device, server or connection settings reloads
            // when servers differ from the previous settings or none are loaded yet; the return
            // skips the validation branch.
            if (element_type == ElementType.Device && (setting_type & (
                SettingsType.Application |
                    SettingsType.Device |
                    SettingsType.Server |
                    SettingsType.Connection)) != 0 &&
                (HasServerChanges(prev.getMyPrevSettings.Invoke, prev.getPrevElementNodes, servers) || has_servers == false))
            {
                view.ClearPanels();
                // Loading runs on the thread pool with the device node list as state, so this
                // handler returns without waiting.
                ThreadPool.QueueUserWorkItem(ApplyGroupElements, servers);
                return;
            }

            // Validation changes on the application pass the same nodes to HandleGroupElements
            // instead of a full apply.
            if (element_type == ElementType.Application && setting_type.HasFlag(SettingsType.Validation) &&
                servers != null)
            {
                view.ClearPanels();
                ThreadPool.QueueUserWorkItem(HandleGroupElements, servers);
            }
        }

        private bool HasServerChanges(GetModuleSettings accessor, GetElementNodes devices_accessor, IEnumerable<GroupOrElementInfo> nodes)
        {
            // Both results use the same extraction: one is fed the previous node list and settings
            // accessor, the other the current nodes and the shell's current settings.
            GetServersFromNodesResult prev_res = ((IServerInfo)this).GetServersFromNodes(devices_accessor(ElementType.Device, Guid.Empty), accessor);
            GetServersFromNodesResult new_res = ((IServerInfo)this).GetServersFromNodes(nodes, Shell.GetMySettings);

            if (prev_res.ServerItems.SequenceEqual(new_res.ServerItems, new HostEndPointServerDeviceItemEqualityComparer()) == false)
                return true;
            if (prev_res.ServerItems.Count() != new_res.ServerItems.Count())
                return true;

            // Data folders are compared item by item only when counts match; e.g. 2 previous
            // folders and 3 new ones return true without comparing items.
            if (prev_res.DataFolderItems.Count() == new_res.DataFolderItems.Count())
                return !prev_res.DataFolderItems.SequenceEqual(new_res.DataFolderItems, new StringServerDeviceItemEqualityComparer());

            return true;
        }

        internal void ReloadServers()
        {
            // Reloads synchronously from all device nodes in the shell.
            LoadServersFromGroups(Shell.GetElementNodes(ElementType.Device, Guid.Empty, true));
        }

        /// <summary>
        /// Clear the list of canceled hosts to reconnect to
        /// </summary>
        /// <returns>true if the list contained hosts</returns>
        public bool ClearCanceledHostsList()
        {
            bool result = false;
            // If view settings are missing, nothing is cleared and false is returned; otherwise
            // the list is cleared in place on the shell's settings object.
            ModIndViewSettings mis = Shell.GetMySettings(SettingsType.View, ElementType.Application).To<ModIndViewSettings>();
            if (mis != null)
            {
                result = mis.Canceled.Any();
                mis.Canceled.Clear();
            }
            return result;
        }

        HashSet<Guid> AGInterfaces.IDeviceProvider.GetReceivingArray(AGInterfaces.IAutoGRAPHShell shell)
        {
            return null;
        }

        void AGInterfaces.IAutoGRAPHModule.ImportSettings(ElementType start_element_type, string parameters, Dictionary<string, string> variables, object import_settings, object current_settings, ref object new_system_setting,
            ref object new_app_settings, ref object new_com_settings, ref object new_validation_settings, int import_flags)
        {
            // Only imports that start at a device and come from the importer migration do
            // anything; other calls leave every ref argument untouched.
            if (start_element_type != ElementType.Device)
                return;

            // old vars, parse to new
            bool is_migration = parameters == "AutoGRAPHImporter";
            if (is_migration == false)
                return;

            // The current variable name is tried first, then the legacy snake_case name when the
            // value is missing or blank.
            variables.TryGetValue(nameof(ModIndSettings.remoteHost), out string remote_host);
            if (string.IsNullOrWhiteSpace(remote_host))
            {
                variables.TryGetValue("remote_host", out remote_host);
            }

            variables.TryGetValue(nameof(ModIndSettings.localHost), out string local_host);
            if (string.IsNullOrWhiteSpace(local_host))
            {
                variables.TryGetValue("local_host", out local_host);
            }

            List<HostEndPoint> remote_points = new();
            // Both hosts share the port from the first current settings object, which must be a
            // ModIndSettings.
            int port = ((ModIndSettings)((IAutoGRAPHSettings[])current_settings)[0]).initialPort;
            // Wildcard values "*" and "USBTMC::*" are skipped; e.g. a named remote host with local
            // host "*" yields one endpoint at the current initial port.
            if (!string.IsNullOrWhiteSpace(remote_host) && remote_host != "*" && remote_host != "USBTMC::*")
                remote_points.Add(new HostEndPoint(remote_host, port, 1));
            if (!string.IsNullOrWhiteSpace(local_host) && local_host != "*" && local_host != "USBTMC::*")
                remote_points.Add(new HostEndPoint(local_host, port, 1));

            // Without any endpoint the application settings are left alone; otherwise the source
            // switches to Folder and remotePoints is replaced by the imported list.
            if (remote_points.Any())
            {
                // If no settings array was supplied, a new one is created holding sort and source
                // settings, with the source at index 1.
                if (new_app_settings is not IAutoGRAPHSettings[] || ((IAutoGRAPHSettings[])new_app_settings).Length < 1)
                    new_app_settings = new IAutoGRAPHSettings[]{new DataSortSettings(), new DataSourceSettings()};
                ((DataSourceSettings)((IAutoGRAPHSettings[])new_app_settings)[1]).dataSource = DataSource.Folder;
                ((DataSourceSettings)((IAutoGRAPHSettings[])new_app_settings)[1]).remotePoints = remote_points.ToArray();
            }
            // The password is copied only when the variable exists, creating validation settings
            // if none were supplied.
            if (variables.ContainsKey(nameof(DevIndSettings.password)))
            {
                if (new_validation_settings is not IAutoGRAPHSettings[] || ((IAutoGRAPHSettings[])new_validation_settings).Length < 1)
                    new_validation_settings = new IAutoGRAPHSettings[]{new DevIndSettings()};

                ((DevIndSettings)((IAutoGRAPHSettings[])new_validation_settings)[0]).password = variables[nameof(DevIndSettings.password)];
            }
        }

        void AGInterfaces.IAutoGRAPHModule.Close(AGInterfaces.IAutoGRAPHShell shell)
        {
            // Loaders are stopped and their list cleared before the panels are touched.
            StopLoaders(true);

            var pl = ((AGInterfaces.UI.IAutoGRAPHShell)shell).GetMyPanels();
            // Requests are cleared only when there are more than two panels and the second is a
            // photo loader panel.
            if (pl is not null && pl.Length > 2 && pl[1] is PhotoLoaderPanel pl2)
                pl2.ClearRequests();
        }

        IEnumerable<IAutoGRAPHSettings> AGInterfaces.IAutoGRAPHModule.GetAffectCalculationSettings(AGInterfaces.IAutoGRAPHShell shell, Guid owner)
        {
            return null;
        }
    }
}
