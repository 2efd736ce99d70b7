using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AGInterfaces.ModuleProviders;

namespace AutoGRAPHShell.Classes.ModuleProviders
{
    /// <summary>
    /// Provider of a device selector module: passes a change of the sources on to the viewers
    /// linked to the selector and finds the modules along a chain of links from it. The UI
    /// provider adds the calls that go to the device data handler.
    /// </summary>
    public class DeviceSelectorProvider : ModuleProvider, IDeviceSelectorProvider
    {
        public DeviceSelectorProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule)
        {
        }

        /// <summary>Tells each viewer linked to the device selector that the sources changed.</summary>
        public void InvalidSources(SourceChangeType changeType, Guid senderGuid)
        {
            Shell.InCrossWorking(() =>
            {
                foreach (InstalledModule viewer in InstalledModule.GetLinkedModules(typeof(IDeviceSelector)))
                {
                    if (viewer.Module is AGInterfaces.IViewer iViewer)
                        iViewer.InvalidSources(viewer.CreateShellProvider(Shell), changeType, senderGuid);
                }
            });
        }

        /// <summary>Online info of each of the given devices from the device data handler the selector is linked to; null without one.</summary>
        public Dictionary<Guid, OnlineInfo[]> GetOnlineInfoArray(IEnumerable<Guid> guids)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule handler = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                return handler != null ? ((AGInterfaces.UI.IDeviceDataHandler)handler.Module).GetOnlineInfoArray((AGInterfaces.UI.IAutoGRAPHShell)handler.CreateShellProvider(Shell), guids) : null;
            });
        }

        /// <summary>Stores the device's routes in the device data handler the selector is linked to.</summary>
        public void SetDevPrmsRoutes(Guid guid, DevPrmsRouteInfo[] routesSettings)
        {
            Shell.InCrossWorking(() =>
            {
                InstalledModule handler = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                if (handler != null)
                    ((IDeviceDataHandler)handler.Module).SetDevPrmsRoutes(handler.CreateShellProvider(Shell), guid, routesSettings);
            }, typeof(IDeviceSelector));
        }

        /// <summary>Removes routes of the device in the device data handler the selector is linked to.</summary>
        public void DeleteDevPrmsRoutes(Guid guid, Guid[] routesGuids)
        {
            Shell.InCrossWorking(() =>
            {
                InstalledModule handler = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                if (handler != null)
                    ((IDeviceDataHandler)handler.Module).DeleteDevPrmsRoutes(handler.CreateShellProvider(Shell), guid, routesGuids);
            }, typeof(IDeviceSelector));
        }

        /// <summary>The kinds of routes of the device data handler the selector is linked to; null without one.</summary>
        public LookUpEditItem[] GetRouteTypeDescriptions()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule handler = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                return handler != null ? ((IDeviceDataHandler)handler.Module).GetRouteTypeDescriptions(handler.CreateShellProvider(Shell)) : null;
            }, typeof(IDeviceSelector));
        }

        /// <summary>The routes of the device in the device data handler the selector is linked to; null without one.</summary>
        public DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(Guid guid)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule handler = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                return handler != null ? ((IDeviceDataHandler)handler.Module).GetDevPrmsRouteInfoArray(handler.CreateShellProvider(Shell), guid) : null;
            }, typeof(IDeviceSelector));
        }

        /// <summary>The tabular columns of the arrays from record startPos to endPos, as the device data handler the selector is linked to gives them; null without one.</summary>
        public Array[] GetStageArray(int startPos, int endPos, DataArrays arrays, bool findUsingValues)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule handler = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                return handler != null ? ((IDeviceDataHandler)handler.Module).GetStageArray(handler.CreateShellProvider(Shell), startPos, endPos, arrays, findUsingValues) : null;
            }, typeof(IDeviceSelector));
        }

        /// <summary>
        /// The modules reached from the device selector by its link of type first and then, step by
        /// step, by the modules linked to the previous ones that are of each type of chain; empty
        /// when the selector has no such link.
        /// </summary>
        protected IList<InstalledModule> GetModulesByChain(Type first, Type[] chain)
        {
            InstalledModule start = InstalledModule.GetModuleWhichLinkTo(first);
            if (start == null)
                return new List<InstalledModule>();
            IEnumerable<InstalledModule> current = new[] { start };
            Type linkType = first;
            foreach (Type next in chain)
            {
                Type through = linkType;
                current = current.SelectMany(m => m.GetLinkedModules(through)).Where(m => next.IsInstanceOfType(m.Module)).ToList();
                linkType = next;
            }
            return current.ToList();
        }
    }
}
