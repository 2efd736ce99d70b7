/*
 * Builds the user-interface layer of the online device provider on top of its core class. For each
 * settings type and element kind it supplies default settings objects, and GetModuleControls
 * answers the same pairs with the sheets that edit them. SettingsObjectValidate replaces or bounds
 * the settings the user edited. Element data requests are routed to a view panel. Change and
 * file-write subscriptions are kept here or passed on to the loaders, and authentication results
 * are shared with the photo loader panel under a lock.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Controls;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider : global::AutoGRAPHShell.Modules.OnlineDeviceProvider.OnlineDeviceProvider, AGInterfaces.IDeviceProvider, AGInterfaces.IAutoGRAPHModule, AGInterfaces.UI.IDeviceProvider, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.UI.IServerInfo
    {
        #region Private Members

        /// <summary>
        /// Multicast handler lists behind OnBeforeChanged and OnAfterChanged, replaced as a whole
        /// by the compare-exchange loops below rather than edited in place.
        /// </summary>
        private LoadersChangedDelegate beforeChangedHandlers;
        private LoadersChangedDelegate afterChangedHandlers;
        private AGInterfaces.IAutoGRAPHShell coreShell = null;
        internal AGInterfaces.UI.IAutoGRAPHShell UiShell = null;
        private const string RoleNameKey = "AGNETRoleName";

        #endregion

        /// <summary>
        /// Handlers go straight to each loader present at the moment of add or remove. When loaders
        /// is null the handler is kept nowhere, and loaders appearing later get no earlier
        /// handlers.
        /// </summary>
        public event FileWriteDelegate OnFileWrite { add { if (loaders != null) foreach (var M in loaders) M.OnFileWrite += value; } remove { if (loaders != null) foreach (var M in loaders) M.OnFileWrite -= value; } }
        /// <summary>
        /// Lock-free add: read the current list, build the combined delegate and swap it in only if
        /// the field still holds what was read. If another thread changed it meanwhile, the loop
        /// retries with the newer list so no handler is lost.
        /// </summary>
        public event LoadersChangedDelegate OnBeforeChanged { add { LoadersChangedDelegate h = beforeChangedHandlers, p; do { p = h; h = System.Threading.Interlocked.CompareExchange(ref beforeChangedHandlers, p + value, p); } while ((object)h != (object)p); } remove { LoadersChangedDelegate h = beforeChangedHandlers, p; do { p = h; h = System.Threading.Interlocked.CompareExchange(ref beforeChangedHandlers, p - value, p); } while ((object)h != (object)p); } }
        public event LoadersChangedDelegate OnAfterChanged { add { LoadersChangedDelegate h = afterChangedHandlers, p; do { p = h; h = System.Threading.Interlocked.CompareExchange(ref afterChangedHandlers, p + value, p); } while ((object)h != (object)p); } remove { LoadersChangedDelegate h = afterChangedHandlers, p; do { p = h; h = System.Threading.Interlocked.CompareExchange(ref afterChangedHandlers, p - value, p); } while ((object)h != (object)p); } }

        void AGInterfaces.IAutoGRAPHModule.Initialize(AGInterfaces.IAutoGRAPHShell parent) { }

        /// <summary>
        /// Only IDeviceDataBase gets a recommendation, an empty first part plus a shell path; every
        /// other type yields null.
        /// </summary>
        Tuple<string, string> AGInterfaces.IAutoGRAPHModule.RecommendedClassName(Type type)
        {
            if (type == typeof(IDeviceDataBase))
                return new Tuple<string, string>(String.Empty, "shell://Database/UnitInfoControl");

            return null;
        }

        IAutoGRAPHSettings[] AGInterfaces.IAutoGRAPHModule.GetSettingsObject(AGInterfaces.IAutoGRAPHShell parentShell, SettingsType type, ElementType element)
        {
            switch (type)
            {
                // Server settings start with an empty SortedDictionary of saved entries.
                case SettingsType.Server: if (type == SettingsType.Server) return new IAutoGRAPHSettings[] { new global::AutoGRAPHShell.Modules.OnlineDeviceProvider.ModIndViewSettings { Saved = new SortedDictionary<string, ModIndSettingUserPass>() } }; break;
                case SettingsType.DeviceInd: if (element == ElementType.Device) return new IAutoGRAPHSettings[] { new global::AutoGRAPHShell.Modules.OnlineDeviceProvider.ModComSettings { viewMode = 1 } }; return null;
                // Device sorting defaults use a time value of 12, a batch of 30 and 8 threads. All
                // of these already sit inside the bounds SettingsObjectValidate applies: at least
                // 1, 20 to 1000, and 2 to 16.
                case SettingsType.Sorting: if (element == ElementType.Device) return new IAutoGRAPHSettings[] { new global::AutoGRAPHShell.Modules.OnlineDeviceProvider.ModIndSettings { dontDownloadOldFiles = true, dontDownloadOldFilesTime = 12, batchSize = 30, parallelThreads = 8 } }; if (element == ElementType.Group) return new IAutoGRAPHSettings[] { new global::AutoGRAPHShell.Modules.OnlineDeviceProvider.DevIndSettings() }; return null;
                case SettingsType.Library: if (element == ElementType.Group) return new IAutoGRAPHSettings[] { new global::AutoGRAPHShell.Modules.OnlineDeviceProvider.DataSortSettings(), new global::AutoGRAPHShell.Modules.OnlineDeviceProvider.DataSourceSettings() }; break;
            }

            return null;
        }

        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog log, HostSetting host, Guid instanceId) { }

        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element,
            ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject,
            object grpComSettingsObject, object devComSettingsObject)
        {
            // Only the first shell passed in is stored; later calls with a different shell leave
            // coreShell as it was.
            if (coreShell == null)
                this.coreShell = baseShellProvider;

            switch (type)
            {
                // PhotoLoaderPanel receives this object as its IServerInfo, which gives it the
                // copies returned by GetAuthenticateResults.
                case SettingsType.Server: if (type == SettingsType.Server) return new ModuleControl[] { new OnlineDeviceProviderPanel(), new PhotoLoaderPanel { Shell = baseShellProvider, ServerInfo = this } }; break;
                case SettingsType.DeviceInd: if (element == ElementType.Device) return new ModuleControl[] { new OnlineDeviceProviderModComOptSheet { }, new OnlineDeviceProviderModComOptViewSheet { } }; return null;
                case SettingsType.Sorting:
                    switch (element)
                    {
                        case ElementType.Device: return new ModuleControl[] { new OnlineDeviceProviderModIndOptSheet { ShellHost = baseShellProvider } };
                        case ElementType.Group: return new ModuleControl[] { new OnlineDeviceProviderDevInd { Text = "Group Settings" } };
                        default: return null;
                    }
                case SettingsType.Library:
                    switch (element)
                    {
                        // Both sheets take UiShell, a field assigned outside this method, not the
                        // shell passed in. The port sheet's default comes from initialPort of the
                        // module settings object converted with To.
                        case ElementType.Group: return new ModuleControl[] { new OnlineDeviceProviderGrpIndOptSortSheet { shell = UiShell }, new OnlineDeviceProviderGrpIndOptSheet { DefaultPort = modIndSettingsObject.To<ModIndSettings>().initialPort, ShellHost = UiShell } };
                        default: return null;
                    }
            }

            return null;
        }

        SettingsValidateResult AGInterfaces.IAutoGRAPHModule.SettingsObjectValidate(AGInterfaces.IAutoGRAPHShell parentShell, object objToValidate, List<string> warning, Guid instanceId)
        {
            IAutoGRAPHSettings s = default(IAutoGRAPHSettings);
            bool ib = false;

            // A lone GrpDevIndSettings is swapped for the array its createNewSettings returns. ib
            // records that swap and becomes the first argument of the result.
            if (objToValidate is IAutoGRAPHSettings[] ar && ar.Length == 1)
            {
                s = ar[0];

                if (s is GrpDevIndSettings gds)
                {
                    objToValidate = gds.createNewSettings();
                    ib = true;
                }
            }

            // Anything that is not a non-empty array beginning with ModIndSettings is returned as
            // is, apart from the swap above. A swapped-in array is still checked here.
            if (!(objToValidate is IAutoGRAPHSettings[] ar2 && ar2.Length >= 1) || !(ar2[0] is ModIndSettings ms))
                return new SettingsValidateResult(ib, objToValidate);

            // Fields are bounded in place on the object held by the array, so the returned array
            // carries the corrected values. For example, batchSize 5 becomes 20 and
            // parallelThreads 32 becomes 16, while dontDownloadOldFilesTime gets only a lower
            // bound of 1.
            ms.requestPeriod = ms.requestPeriod.Clamp(requestPeriodOptions.Min(), requestPeriodOptions.Max());
            ms.dontDownloadOldFilesTime = ms.dontDownloadOldFilesTime.Clamp(1, null);
            ms.requestAttempts = ms.requestAttempts.Clamp(0, 10);
            ms.initialPort = ms.initialPort.Clamp(1, UInt16.MaxValue);
            ms.batchSize = ms.batchSize.Clamp(20, 1000);
            ms.parallelThreads = ms.parallelThreads.Clamp(2, 16);

            return new SettingsValidateResult(ib, objToValidate);
        }

        Dictionary<HostEndPoint, ServerAuthenticateResult> AGInterfaces.UI.IServerInfo.GetAuthenticateResults()
        {
            // Copying under the lock lets the caller enumerate the result while other threads keep
            // updating authResults.
            lock (authResults)
                return new Dictionary<HostEndPoint, ServerAuthenticateResult>(authResults);
        }

        public void RequestDataForElements(AGInterfaces.UI.IAutoGRAPHShell shellProvider, GroupOrElementInfo[] elements)
        {
            // When clearing canceled hosts reports a change, the server list is refreshed before
            // any data is requested.
            bool x = ClearCanceledHostsList();
            if (x)
                RefreshServers();
            var panels = shellProvider.GetMyPanels();
            // The shell's first panel is used only if it is an OnlineDeviceProviderPanel.
            // Otherwise, including when there are no panels, a new ElementDataRequester serves
            // this one request.
            IDeviceProviderView panel = (panels == null || !panels.Any() || !(panels[0] is OnlineDeviceProviderPanel)) ? (IDeviceProviderView)new ElementDataRequester() : panels[0] as OnlineDeviceProviderPanel;
            panel.RequestDataForElements(elements);
        }
    }
}
