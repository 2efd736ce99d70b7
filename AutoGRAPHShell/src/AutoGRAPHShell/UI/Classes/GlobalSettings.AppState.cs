using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using AGInterfaces;
using DryIoc;

namespace AutoGRAPHShell.UI.Classes
{
    /// <summary>
    /// Members of the shell's settings that Main, AppState and the scheme controller call and the class
    /// doesn't hold: the progress status, the language, the report functions' element look-ups, the lock
    /// that scheme changes take.
    /// </summary>
    public partial class GlobalSettings
    {
        private readonly SemaphoreSlim schemeModificationLock = new SemaphoreSlim(1, 1);

        /// <summary>Where long work shows its progress (the main window sets itself here).</summary>
        public IProgressStatus progressBar;

        /// <summary>
        /// Looks at the assemblies beside the shell and in its modules folder, and logs each file that
        /// can't be loaded as a .NET assembly.
        /// </summary>
        internal static void CheckExecutableModules()
        {
            foreach (string folder in new[] { shellFolder, modulesFolder }.Where(Directory.Exists))
            {
                foreach (string file in Directory.GetFiles(folder, "*.dll"))
                {
                    try
                    {
                        AssemblyName.GetAssemblyName(file);
                    }
                    catch (Exception ex)
                    {
                        LogWarn("Module file " + file + " can't be loaded: " + ex.Message);
                    }
                }
            }
        }

        /// <summary>Serial number of the element of the given kind, null when it has none or isn't in the scheme.</summary>
        public int? GetSerialNumber(Guid id, ElementType type)
        {
            AutoGRAPHShell.Classes.Elements elements = GetElements(type, false);
            GroupOrElementInfo info = null;
            return elements != null && elements.ElementGuids.TryGetValue(id, out info) ? info.SerialNo : null;
        }

        /// <summary>The scheme's properties registry, as a module of the scheme reaches it.</summary>
        private AGInterfaces.ModuleProviders.IPropertiesRegistryProvider SchemeRegistry => ((AGInterfaces.IAutoGRAPHShell)installedModules.First().ShellProvider).PropertiesRegistry;

        /// <summary>Fills the values of the element's registry properties as they were at dateTime.</summary>
        public void GetProps(ElementType element, Guid guid, bool inherited, RegistryProperty[] properties, DateTime dateTime)
        {
            SchemeRegistry.GetProps(element, guid, inherited, properties, dateTime);
        }

        /// <summary>Fills the element's registry properties with their value tables.</summary>
        public void GetPropsTable(ElementType element, Guid guid, bool inherited, RegistryProperty[] properties, bool withTables)
        {
            SchemeRegistry.GetPropsTable(element, guid, inherited, properties, withTables);
        }

        /// <summary>The numbers of the scheme's elements, by kind, as the log shows them.</summary>
        public string GetElementsCountsForLogger()
        {
            return string.Format("{0} devices, {1} geofences, {2} drivers, {3} implements, {4} tasks",
                Devices.Nodes.Length, GeoFences.Nodes.Length, Drivers.Nodes.Length, Implements.Nodes.Length, Tasks.Nodes.Length);
        }

        /// <summary>Runs a change of the scheme's state once no other change is running.</summary>
        public async Task ModifySchemeAsync(Action modification)
        {
            await schemeModificationLock.WaitAsync();
            try
            {
                modification();
            }
            finally
            {
                schemeModificationLock.Release();
            }
        }
    }
}
