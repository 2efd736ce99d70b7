/*
 * Serves the OLE server side of the shell in two ways. The On… notification methods each add a
 * handler from AppStartup to its DeferredEvents queue and then call RaiseDeferredEvents. The data
 * methods search all installed modules in AppStartup.AppSettings rather than following module
 * links, use the first one whose type can be assigned to the UI IDeviceDataHandler, and run
 * through Shell.InCrossWorking tagged with typeof(IOLEServer).
 */
using System;
using System.Linq;

using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;

using AutoGRAPHShell.Classes.ModuleProviders;
using IDeviceDataHandler = AGInterfaces.UI.IDeviceDataHandler;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    public partial class OleServerProvider : ModuleProvider, IOleServerProvider
    {
        #region Protected and internal constructor

        protected internal OleServerProvider(ShellProvider shell, InstalledModule installedModule)
            : base(shell, installedModule)
        {            
        }

        #endregion

        #region IOleServerProvider methods

        public void OnChangeCarsLists()
        {
            // The handler is queued before RaiseDeferredEvents is called, so the raise call sees
            // this event together with any that were already pending. The four notification
            // methods below follow the same order.
            AppStartup.DeferredEvents.Enqueue(AppStartup.OnChangeCarsList);
            AppStartup.RaiseDeferredEvents();
        }

        public void OnReceiveOnlineData()
        {
            AppStartup.DeferredEvents.Enqueue(AppStartup.OnReceiveOnlineData);
            AppStartup.RaiseDeferredEvents();
        }

        public void OnChangeParameters()
        {
            AppStartup.DeferredEvents.Enqueue(AppStartup.OnChangeParameters);
            AppStartup.RaiseDeferredEvents();
        }

        public void OnEndComputing()
        {
            AppStartup.DeferredEvents.Enqueue(AppStartup.OnEndComputing);
            AppStartup.RaiseDeferredEvents();
        }

        public void OnEndFieldsComputing()
        {
            AppStartup.DeferredEvents.Enqueue(AppStartup.OnEndFieldsComputing);
            AppStartup.RaiseDeferredEvents();
        }
        
        public OnlineInfo[] GetOnlineInfoArray(Guid guid)
        {
            return Shell.InCrossWorking(() =>
            {
                // FirstOrDefault picks only the first matching handler, so the order of
                // installedModules decides which module answers when several qualify.
                var modeInfo = AppStartup.AppSettings.installedModules.FirstOrDefault(
                    ie => typeof(IDeviceDataHandler).IsAssignableFrom(ie.ModuleInfo.Type));
                if (modeInfo != null)
                    return ((IDeviceDataHandler) modeInfo.Module).GetOnlineInfoArray(((InstalledModule)modeInfo).CreateShellProvider(Shell), guid);
                return null;
            }, typeof(IOLEServer));
        }

        public void AddClassicDataEntries(object rows, DevPrmsType devPrmsType, DataArrays dataArrays, StageArrays statisticArrays, int visibleColumnsNumber)
        {
            Shell.InCrossWorking(() =>
            {
                var modeInfo = AppStartup.AppSettings.installedModules.FirstOrDefault(
                    ie => typeof(IDeviceDataHandler).IsAssignableFrom(ie.ModuleInfo.Type));
                if (modeInfo != null)
                    ((IDeviceDataHandler) modeInfo.Module).AddClassicDataEntries2(((InstalledModule)modeInfo).CreateShellProvider(Shell),
                        rows, devPrmsType, dataArrays, statisticArrays, visibleColumnsNumber);
            }, typeof(IOLEServer));            
        }

        public string GetParameterNameByAlias(DataArrays arrays, string alias)
        {
            return Shell.InCrossWorking(() =>
            {
                var modeInfo = AppStartup.AppSettings.installedModules.FirstOrDefault(
                    ie => typeof(IDeviceDataHandler).IsAssignableFrom(ie.ModuleInfo.Type));
                if (modeInfo != null)
                    return ((IDeviceDataHandler) modeInfo.Module).GetParameterNameByAlias(arrays, alias);
                return null;
            }, typeof(IOLEServer));            
        }

        #endregion
    }
}
