/*
 * Turns OLE server callbacks into shell application events and delegates data questions to the
 * device data handler. Each On... method puts one AppState event on the pending queue and raises
 * pending events at once, so any events already waiting are raised in the same pass. The other
 * methods find the handler by searching the module registry for the first installed module whose
 * type implements IDeviceDataHandler, rather than by following module links. Only
 * GetParameterNameByAlias runs inside Shell.InCrossWorking, tagged with IOLEServer.
 */
using System;
using System.Linq;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Classes.ModuleProviders;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Properties;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Classes.ClassicTablesBuilder;
using TKCommon;
using DataLoader;
using AutoGRAPHShell.UI.SchemesSynchronization;
using AutoGRAPHShell.UI;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    public class OleServerProvider : ModuleProvider , IOleServerProvider
    {
        protected internal OleServerProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule)
        {
        }
        /// <summary>
        /// A change in the car lists maps to LayoutChangedEvent. Each of the five callbacks queues
        /// exactly one event of its own.
        /// </summary>
        public void OnChangeCarsLists()
        {
            AppState.PendingEvents.Enqueue(AppState.LayoutChangedEvent);
            AppState.RaisePendingEvents();
        }
        public void OnReceiveOnlineData()
        {
            AppState.PendingEvents.Enqueue(AppState.LayoutChanged);
            AppState.RaisePendingEvents();
        }
        public void OnChangeParameters()
        {
            AppState.PendingEvents.Enqueue(AppState.ElementChanged);
            AppState.RaisePendingEvents();
        }
        public void OnEndComputing()
        {
            AppState.PendingEvents.Enqueue(AppState.ElementsChangedEvent);
            AppState.RaisePendingEvents();
        }
        public void OnEndFieldsComputing()
        {
            AppState.PendingEvents.Enqueue(AppState.StatusChangedEvent);
            AppState.RaisePendingEvents();
        }
        public string GetParameterNameByAlias(DataArrays arrays, string alias)
        {
            return Shell.InCrossWorking(() =>
                {
                    // FirstOrDefault returns the first matching module in registry order, or null
                    // when no handler is installed.
                    InstalledModule handlerModuleInfo = AppState.ModuleRegistry.installedModules.FirstOrDefault(im => typeof(IDeviceDataHandler).IsAssignableFrom(im.ModuleInfo.Type));
                    if (handlerModuleInfo == null)
                    {
                        return null;
                    }
                    else
                    {
                        // Unlike the two private helpers below, this call passes no shell provider
                        // to the handler.
                        return ((IDeviceDataHandler)handlerModuleInfo.Module).GetParameterNameByAlias(arrays, alias);
                    }
                }, typeof(AGInterfaces.UI.IOLEServer));
        }





        /// <summary>
        /// Returns null when no handler is installed, otherwise the handler's online info array for
        /// the given scheme. It runs outside InCrossWorking.
        /// </summary>
        private OnlineInfo[] GetCurrentPointsAndTitlesForEachCar(Guid scheme)
        {
            InstalledModule handlerModuleInfo = AppState.ModuleRegistry.installedModules.FirstOrDefault(im => typeof(IDeviceDataHandler).IsAssignableFrom(im.ModuleInfo.Type));
            if (handlerModuleInfo == null)
            {
                return null;
            }
            else
            {
                return ((IDeviceDataHandler)handlerModuleInfo.Module).GetOnlineInfoArray(handlerModuleInfo.CreateShellProvider(Shell), scheme);
            }
        }

        /// <summary>
        /// Does nothing when no handler is installed. All arguments, including mode1, are passed to
        /// AddClassicDataEntries2 unchanged.
        /// </summary>
        private void WriteBinaryInTsk(object taskTable, DevPrmsType devType, DataArrays arrays, StageArrays stageArrays, int mode1)
        {
            InstalledModule handlerModuleInfo = AppState.ModuleRegistry.installedModules.FirstOrDefault(im => typeof(IDeviceDataHandler).IsAssignableFrom(im.ModuleInfo.Type));
            if (handlerModuleInfo != null)
            {
                    ((IDeviceDataHandler)handlerModuleInfo.Module).AddClassicDataEntries2(handlerModuleInfo.CreateShellProvider(Shell), taskTable, devType, arrays, stageArrays, mode1);
            }
        }
    }
}
