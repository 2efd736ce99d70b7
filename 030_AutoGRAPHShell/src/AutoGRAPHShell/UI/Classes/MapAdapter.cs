/*
 * Fetches vector street maps for the UI from the first installed module that implements
 * ISignalModuleMap, and returns each map's HandleVectorMap as IVectorMap. All three methods follow
 * the same pattern. Inside ShellProvider.InCrossWorking, tagged with typeof(IDeviceDataHandler),
 * they find the module, build a shell provider for it with CreateShellProvider, and ask it for one
 * map, all maps, or a map by file name. The shell passed in must be a ShellProvider, or the casts
 * throw InvalidCastException.
 */
namespace AutoGRAPHShell.UI.Classes
{
    using AGInterfaces;
    using AGInterfaces.UI;
    using Maler;
    using System.Linq;
    using System.Threading;

    public class MapAdapter : IMapAdapter
    {
        public IVectorMap GetVectorMapPlaton(AGInterfaces.IAutoGRAPHShell shellProvider, CancellationToken cancellationToken)
        {
            // The lambda captures this variable. It stays null when no map module is installed, so
            // the method then returns null.
            VectorMapStreets vm = null;
            ((ShellProvider)shellProvider).InCrossWorking(() =>
            {
                var module = ((ShellProvider)shellProvider).settings.installedModules
                    .FirstOrDefault(e => e.Module is ISignalModuleMap);
                if (module != null)
                {
                    vm = ((ISignalModuleMap)module.Module).GetVectorMapStreetsPlaton(
                        (AGInterfaces.UI.IAutoGRAPHShell)module.CreateShellProvider((ShellProvider)shellProvider),
                        cancellationToken);
                }
            }, typeof(IDeviceDataHandler));

            // 'as' turns a handle of another type into null instead of throwing.
            return vm?.HandleVectorMap as IVectorMap;
        }

        public IVectorMap[] GetVectorMaps(AGInterfaces.IAutoGRAPHShell shellProvider, CancellationToken cancellationToken)
        {
            VectorMapStreets[] vm = null;
            ((ShellProvider)shellProvider).InCrossWorking(() =>
            {
                var module = ((ShellProvider)shellProvider).settings.installedModules
                    .FirstOrDefault(e => e.Module is ISignalModuleMap);
                if (module != null)
                {
                    vm = ((ISignalModuleMap)module.Module)
                        .GetVectorMapsStreets((AGInterfaces.UI.IAutoGRAPHShell)module.CreateShellProvider((ShellProvider)shellProvider), cancellationToken);
                }
            }, typeof(IDeviceDataHandler));

            // No module means null, not an empty array.
            if (vm == null) { return null; }
            // Keeps the array's length and order; null entries and handles that are not IVectorMap
            // become null slots.
            return ((VectorMapStreets[])vm).Select(e => e?.HandleVectorMap as IVectorMap).ToArray();
        }

        public IVectorMap GetVectorMap(AGInterfaces.IAutoGRAPHShell shellProvider, string fileName, CancellationToken cancellationToken)
        {
            VectorMapStreets vm = null;
            ((ShellProvider)shellProvider).InCrossWorking(() =>
            {
                var module = ((ShellProvider)shellProvider).settings.installedModules
                    .FirstOrDefault(e => e.Module is ISignalModuleMap);
                if (module != null)
                {
                    vm = ((ISignalModuleMap)module.Module).
                        GetVectorMapStreets(
                            (AGInterfaces.UI.IAutoGRAPHShell)module.CreateShellProvider((ShellProvider)shellProvider),
                            fileName,
                            cancellationToken);
                }
            }, typeof(IDeviceDataHandler));

            return vm?.HandleVectorMap as IVectorMap;
        }
    }
}
