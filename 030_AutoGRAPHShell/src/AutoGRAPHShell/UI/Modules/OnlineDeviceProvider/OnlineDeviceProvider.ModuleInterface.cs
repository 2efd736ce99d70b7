/*
 * Links the online device provider to the UI shell. It reacts to shell change notifications, stops
 * server loaders, refreshes the device panel and imports server settings. FireChanges attaches the
 * first shell panel, or a new ElementDataRequester when that panel is not an
 * OnlineDeviceProviderPanel. When server state has changed, or no device is enabled, it clears the
 * panel and rebuilds the groups on the thread pool. StopLoaders gives RefreshPanel to each loader
 * as its stop callback, and Close calls it with clearing on. ReloadServers, ClearCanceledHostsList
 * and HasServerChanges cast UiShell, which FireChanges assigns.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider : AutoGRAPHShell.Modules.OnlineDeviceProvider.OnlineDeviceProvider, AGInterfaces.IDeviceProvider, AGInterfaces.IAutoGRAPHModule, AGInterfaces.UI.IDeviceProvider, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.UI.IServerInfo
    {
        internal void StopLoaders(bool e)
        {
            LoadersChangedDelegate arg = beforeChangedHandlers;
            if (!(arg is null))
            {
                // Handlers get an array copy of the loaders, taken before any loader is stopped or
                // the list is cleared.
                beforeChangedHandlers(loaders.ToArray());
            }
            foreach (IServerLoader loader in loaders)
            {
                // RefreshPanel matches the callback shape here: it takes the IServerLoader and
                // redraws the panel state.
                loader.Stop(RefreshPanel);
            }
            // Passing true, as Close does, empties the list; false stops the loaders but leaves
            // them in the list.
            if (e)
            {
                loaders.Clear();
            }
            // Sleep(0) gives up the rest of this thread's time slice to other ready threads.
            Thread.Sleep(0);
        }

        internal void RefreshPanel(IServerLoader e)
        {
            AGInterfaces.UI.ModuleControl[] controls = UiShell.GetMyPanels();
            // Only the first panel is checked. A null or empty panel array, or a first panel of
            // another type, makes a new ElementDataRequester stand in, so UpdateState still has a
            // target.
            IDeviceProviderView panel = !(controls is null || !controls.Any() || !(controls[0] is OnlineDeviceProviderPanel)) ? (IDeviceProviderView)(controls[0] as OnlineDeviceProviderPanel) : new ElementDataRequester();
            panel.UpdateState();
        }

        void AGInterfaces.IAutoGRAPHModule.FireChanges(AGInterfaces.IAutoGRAPHShell e, SettingsType f, ElementType g, PrevSettingsDelegates i, Guid n)
        {
            OnlineDeviceProvider r = this;
            r.UiShell = (AGInterfaces.UI.IAutoGRAPHShell)e;

            AGInterfaces.UI.ModuleControl[] p = ((AGInterfaces.UI.IAutoGRAPHShell)e).GetMyPanels();

            IDeviceProviderView panel = !(p is null || !p.Any() || !(p[0] is OnlineDeviceProviderPanel)) ? (IDeviceProviderView)(p[0] as OnlineDeviceProviderPanel) : new ElementDataRequester();

            // Default ModComSettings are used when the ComPanel lookup yields null, so viewMode
            // always has a value for Attach.
            ModComSettings setting = Helpers.To<ModComSettings>(e.GetMySettings(SettingsType.ComPanel, ElementType.Module, new Guid(), InheritType.No)) ?? new ModComSettings();
            panel.Attach(this, setting.viewMode);

            bool d;
            // The deviceEnabled collection itself is the lock; when no device is enabled, d is
            // false and forces the server reload below.
            lock (r.deviceEnabled)
            {
                d = deviceEnabled.Any();
            }

            // The same node list v feeds the change check and both queued background reloads.
            var v = e.GetElementNodes(ElementType.Server, new Guid(), true);

            // Only the Connected, Login, Selected or Installed flags count here. The method
            // returns right after queueing ApplyGroups.
            if (g == ElementType.Server && (f & (SettingsType.Connected | SettingsType.Login | SettingsType.Selected | SettingsType.Installed)) != 0)
            {
                if (HasServerChanges(i.getMyPrevSettings, i.getPrevElementNodes, v) || !d)
                {
                    panel.ClearPanels();
                    ThreadPool.QueueUserWorkItem((object x) => { ApplyGroups(v); });
                    return;
                }
            }

            // A General module change re-applies the groups whenever server nodes exist, without
            // any change check.
            if (g == ElementType.Module && f.HasFlag(SettingsType.General))
            {
                if (!(v is null))
                {
                    panel.ClearPanels();
                    ThreadPool.QueueUserWorkItem((object x) => { r.ApplyGroupsCallback(v); });
                }
            }
        }

        private bool HasServerChanges(GetModuleSettings e, GetElementNodes f, IEnumerable<GroupOrElementInfo> g)
        {
            // Despite the names, current is built from the previous nodes and settings delegates,
            // while then is built from g and the shell's present settings.
            GetServersFromNodesResult current = ((AGInterfaces.UI.IServerInfo)this).GetServersFromNodes(f(ElementType.Server, new Guid()), e);
            GetServersFromNodesResult then = ((AGInterfaces.UI.IServerInfo)this).GetServersFromNodes(g, new GetModuleSettings(((AGInterfaces.IAutoGRAPHShell)UiShell).GetMySettings));

            // Server items are compared in order by host end point, so the same servers in a new
            // order still count as a change.
            if (!current.ServerItems.SequenceEqual(then.ServerItems, new HostEndPointServerDeviceItemEqualityComparer()))
            {
                return true;
            }
            else
            {
                if (current.ServerItems.Count() != then.ServerItems.Count())
                {
                    return true;
                }
                else
                {
                    // Data folder items must match in count and in order under the string
                    // comparer; otherwise the servers are reported as changed.
                    if (current.DataFolderItems.Count() == then.DataFolderItems.Count())
                    {
                        return
                            !current.DataFolderItems.SequenceEqual(then.DataFolderItems, new StringServerDeviceItemEqualityComparer());
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }

        internal void ReloadServers()
        {
            RefreshServers(((AGInterfaces.IAutoGRAPHShell)UiShell).GetElementNodes(ElementType.Server, new Guid(), true));
        }

        public bool ClearCanceledHostsList()
        {
            // Canceled hosts are read from the Receive module settings; no settings gives false.
            var x = Helpers.To<ModIndViewSettings>(((AGInterfaces.IAutoGRAPHShell)UiShell).GetMySettings(SettingsType.Receive, ElementType.Module, new Guid(),
                InheritType.No));

            if (x is null)
                return false;

            // The result reports whether anything was canceled before the list is emptied in
            // place.
            var ret = x.Canceled.Any();

            x.Canceled.Clear();

            return ret;
        }

        HashSet<Guid> AGInterfaces.IDeviceProvider.GetReceivingArray(AGInterfaces.IAutoGRAPHShell e)
        {
            return null;
        }

        void AGInterfaces.IAutoGRAPHModule.ImportSettings(ElementType e, string f, Dictionary<string, string> g, object i, object n, ref object p, ref object r, ref object s, ref object x, int y)
        {
            // Only the "Versions" section of a Server element is imported.
            if (e != ElementType.Server) return;
            var isVersions = f == "Versions";
            if (!isVersions) return;

            // The admin host falls back to bgConnection and the user host to clientConnection when
            // the first key is blank or absent.
            g.TryGetValue("adminConn", out string str1);
            if (string.IsNullOrWhiteSpace(str1))
            {
                g.TryGetValue("bgConnection", out str1);
            }

            g.TryGetValue("userConn", out string str2);
            if (string.IsNullOrWhiteSpace(str2))
            {
                g.TryGetValue("clientConnection", out str2);
            }
            List<HostEndPoint> rps = new List<HostEndPoint>();
            int port = ((ModIndSettings)((IAutoGRAPHSettings[])n)[0]).initialPort;

            if (!string.IsNullOrWhiteSpace(str1) && str1 != "*" && str1 != "127.0.0.1")
            {
                rps.Add(new HostEndPoint(str1, port));
            }
            if (!string.IsNullOrWhiteSpace(str2) && str2 != "*" && str2 != "127.0.0.1")
            {
                rps.Add(new HostEndPoint(str2, port));
            }

            if (rps.Any())
            {
                // r is replaced by a new sort and source pair unless it is a non-empty settings
                // array; slot 1 then gets the Remote source and the points.
                if (!(r is IAutoGRAPHSettings[]) || ((IAutoGRAPHSettings[])r).Length < 1)
                    r = new IAutoGRAPHSettings[] { new DataSortSettings(), new DataSourceSettings() };
                ((DataSourceSettings)((IAutoGRAPHSettings[])r)[1]).dataSource = DataSource.Remote;
                ((DataSourceSettings)((IAutoGRAPHSettings[])r)[1]).remotePoints = rps.ToArray();
            }
            // The password is written only when the adminpass key exists, into slot 0 of x, which
            // is created when missing.
            if (!g.ContainsKey("adminpass")) return;

            if (!(x is IAutoGRAPHSettings[]) || ((IAutoGRAPHSettings[])x).Length < 1)
                x = new IAutoGRAPHSettings[] { new DevIndSettings() };
            ((DevIndSettings)((IAutoGRAPHSettings[])x)[0]).password = g["adminpass"];
        }

        void AGInterfaces.IAutoGRAPHModule.Close(AGInterfaces.IAutoGRAPHShell e)
        {
            var arg = true;
            StopLoaders(arg);
            AGInterfaces.UI.ModuleControl[] p = ((AGInterfaces.UI.IAutoGRAPHShell)e).GetMyPanels();
            // The photo panel is taken from slot 1 only when the shell reports more than two
            // panels.
            PhotoLoaderPanel photo = !(p is null || p.Length <= 2) ? p[1] as PhotoLoaderPanel : null;
            if (photo != null)
                photo.ClearRequests();
        }

        IEnumerable<IAutoGRAPHSettings> AGInterfaces.IAutoGRAPHModule.GetAffectCalculationSettings(AGInterfaces.IAutoGRAPHShell e, Guid f)
        {
            return null;
        }
    }
}
