using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml;
using AGInterfaces;
using AutoGRAPHShell.UI.Classes;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// Builds the scheme out of modules. At the start it looks through the shell and every module
    /// assembly beside it for module classes (classes with [ModuleInfo] that implement
    /// IAutoGRAPHModule) and keeps them in availableModules; adding a module to a scheme creates an
    /// instance of its class and initialises it. AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor
    /// adds the windows' part (panels, bars, translation).
    /// </summary>
    public partial class GlobalSettingsConstructor
    {
        /// <summary>Module classes the shell found, in the order found.</summary>
        public static List<ModuleClassInfo> availableModules = new List<ModuleClassInfo>();

        /// <summary>Folder under the shell's folder that may hold more module assemblies.</summary>
        public const string ModulesSubfolder = "AGModules";

        private static GlobalSettingsConstructor instance;

        private static readonly object instanceLock = new object();

        /// <summary>
        /// The one constructor of the program, of type T; the first call creates it and finds the
        /// available modules.
        /// </summary>
        public static GlobalSettingsConstructor GetInstance<T>() where T : GlobalSettingsConstructor, new()
        {
            lock (instanceLock)
            {
                if (instance == null)
                {
                    var created = new T();
                    created.LoadAvailableModules(GlobalSettings.shellFolder);
                    instance = created;
                }
                else if (!(instance is T))
                {
                    throw new InvalidOperationException("The settings constructor is already a " + instance.GetType().FullName + ".");
                }
                return instance;
            }
        }

        /// <summary>The assembly whose module classes are the shell's own.</summary>
        public virtual Assembly GetCurrentExecutingAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }

        /// <summary>
        /// Fills availableModules from the shell's own assembly and from every assembly in folder
        /// (and its AGModules subfolder) that refers to the module contract. An assembly that fails
        /// to load or to list its types is logged and skipped.
        /// </summary>
        public void LoadAvailableModules(string folder)
        {
            var found = new List<ModuleClassInfo>();
            var shellAssembly = GetCurrentExecutingAssembly();
            found.AddRange(GetAvailableModulesFromAssembly(shellAssembly));

            foreach (var file in EnumerateModuleFiles(folder))
            {
                Assembly assembly;
                try
                {
                    if (!RefersToModuleContract(file))
                        continue;
                    assembly = Assembly.LoadFrom(file);
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogWarn("Module file " + file + " is not loaded: " + ex.Message);
                    continue;
                }
                if (assembly == shellAssembly || found.Any(m => m.Assembly == assembly))
                    continue;
                try
                {
                    found.AddRange(GetAvailableModulesFromAssembly(assembly));
                }
                catch (Exception ex)
                {
                    var loaderException = (ex as ReflectionTypeLoadException)?.LoaderExceptions?.FirstOrDefault(e => e != null);
                    GlobalSettings.LogError("Modules of " + file + " are not available: " + (loaderException ?? ex).Message, ex);
                }
            }

            // A UI part's module class derives from its core part's one and inherits its [ModuleInfo]: list the most derived only.
            found.RemoveAll(m => found.Any(o => o.Type != m.Type && o.ModuleName == m.ModuleName && m.Type.IsAssignableFrom(o.Type)));
            availableModules.Clear();
            availableModules.AddRange(found);
            GlobalSettings.LogInfo("Available modules: {0}", availableModules.Count);
        }

        private static IEnumerable<string> EnumerateModuleFiles(string folder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                yield break;
            var folders = new List<string> { folder };
            var modulesFolder = Path.Combine(folder, ModulesSubfolder);
            if (Directory.Exists(modulesFolder))
                folders.Add(modulesFolder);
            foreach (var directory in folders)
                foreach (var file in Directory.GetFiles(directory, "*.dll").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                    yield return file;
        }

        /// <summary>Only assemblies built against the module contract can hold modules; others are not loaded.</summary>
        private static bool RefersToModuleContract(string file)
        {
            var contract = typeof(IAutoGRAPHModule).Assembly.GetName().Name;
            var name = AssemblyName.GetAssemblyName(file);
            if (name.Name == contract)
                return false;
            var reflected = Assembly.ReflectionOnlyLoadFrom(file);
            return reflected.GetReferencedAssemblies().Any(r => r.Name == contract || r.Name == contract + ".UI");
        }

        /// <summary>
        /// The module classes of one assembly: types that implement IAutoGRAPHModule and carry a
        /// complete [ModuleInfo]. A module of another assembly must name its group.
        /// </summary>
        public virtual List<ModuleClassInfo> GetAvailableModulesFromAssembly(Assembly assembly)
        {
            var result = new List<ModuleClassInfo>();
            bool isExternalAssembly = assembly != GetCurrentExecutingAssembly();
            foreach (Type type in assembly.GetTypes().Where(t => typeof(IAutoGRAPHModule).IsAssignableFrom(t)))
            {
                if (!(Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute)) is ModuleInfoAttribute attribute))
                {
                    GlobalSettings.LogError(type.FullName + " doesn't contain ModuleInfoAttribute");
                    continue;
                }
                if (string.IsNullOrWhiteSpace(attribute.ModuleName) || attribute.GroupName == null || attribute.Description == null)
                {
                    GlobalSettings.LogError(type.FullName + " doesn't correct set ModuleInfoAttribute");
                    continue;
                }
                if (isExternalAssembly && string.IsNullOrWhiteSpace(attribute.GroupName))
                {
                    GlobalSettings.LogError(type.FullName + " has no group and is not the shell's own module");
                    continue;
                }
                result.Add(new ModuleClassInfo(attribute, ModuleType.Normal, type, assembly, GetCurrentExecutingAssembly()));
            }
            return result;
        }

        /// <summary>Creates the module object of the class and wraps it as a module of the scheme.</summary>
        protected virtual AutoGRAPHShell.InstalledModule CreateInstanceModule(
            string name,
            Guid moduleGuid,
            ModuleClassInfo moduleInfo,
            AutoGRAPHShell.InstalledModule parentModule,
            CustomSecurityStoreModule securityStore,
            GlobalSettings globalSettings)
        {
            var module = (IAutoGRAPHModule)Activator.CreateInstance(moduleInfo.Type);
            return new AutoGRAPHShell.InstalledModule(name, moduleGuid, module, moduleInfo, parentModule, securityStore, globalSettings);
        }

        /// <summary>
        /// A name for a new module of the class that no module of the scheme has yet: the class's
        /// module name, then with " 2", " 3", ...
        /// </summary>
        public static string GetFreeModuleName(GlobalSettings globalSettings, ModuleClassInfo moduleInfo)
        {
            var used = new HashSet<string>(globalSettings.installedModules.Select(m => m.Name), StringComparer.OrdinalIgnoreCase);
            var name = moduleInfo.ModuleName;
            for (int i = 2; used.Contains(name); i++)
                name = moduleInfo.ModuleName + " " + i;
            return name;
        }

        /// <summary>
        /// Adds a module of the class to the scheme: creates it, makes its shell provider (from the
        /// parent module's one for a module added for another), lets it initialise itself and takes
        /// its common settings. Returns null when the module could not be created; errors of a
        /// created module go to exceptions.
        /// </summary>
        public AutoGRAPHShell.InstalledModule CreateSchemeModule(
            GlobalSettings globalSettings,
            ModuleClassInfo moduleInfo,
            Dictionary<AutoGRAPHShell.InstalledModule, string> exceptions,
            CustomSecurityStoreModule securityStore,
            AutoGRAPHShell.InstalledModule parentModule,
            IAutoGRAPHSettings[] viewOptions)
        {
            string name = parentModule == null
                ? GetFreeModuleName(globalSettings, moduleInfo)
                : parentModule.Name + "@" + moduleInfo.TypeName;

            AutoGRAPHShell.InstalledModule iModule;
            try
            {
                iModule = CreateInstanceModule(name, Guid.NewGuid(), moduleInfo, parentModule, securityStore, globalSettings);
            }
            catch (Exception ex)
            {
                var error = (ex as TargetInvocationException)?.InnerException ?? ex;
                GlobalSettings.LogError("Module " + moduleInfo.TypeFullName + " is not created", error);
                HandleException(moduleInfo.ModuleName + ": " + error.Message);
                return null;
            }

            iModule.ShellProvider = parentModule?.ShellProvider == null
                ? iModule.CreateShellProvider()
                : iModule.CreateShellProvider(parentModule.ShellProvider);
            var shell = iModule.ShellProvider as IAutoGRAPHShell;
            try
            {
                iModule.Module.Initialize(shell);
                iModule.TakeNewSettings(shell, viewOptions);
                AddRootGroupSettings(globalSettings, iModule);
                TranslateFields(moduleInfo.xmlElement, iModule.Module);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogFatal("Initialize", ex, iModule);
                AddException(exceptions, iModule, ex.Message);
            }

            globalSettings.installedModules.Add(iModule);
            globalSettings.RegisterBuiltInModule(iModule);
            return iModule;
        }

        /// <summary>The element types of the scheme's element trees: devices, geofences, drivers, implements, tasks.</summary>
        protected static readonly ElementType[] TreeTypes = { ElementType.Device, ElementType.GeoFence, ElementType.Driver, ElementType.Implement, ElementType.Task };

        /// <summary>
        /// Gives each root group of the scheme's element trees that holds no group settings of the module the module's
        /// new ones for the tree's element type (common and its own), which the groups and elements below inherit.
        /// </summary>
        protected static void AddRootGroupSettings(GlobalSettings globalSettings, AutoGRAPHShell.InstalledModule iModule)
        {
            foreach (var type in TreeTypes)
            {
                foreach (var root in globalSettings.GetElements(type, false).Nodes.Where(n => n.Parent == null && n.Type == GroupNodeType.Group))
                {
                    root.GrpComSettings.addNewSettings(iModule, SettingsType.Common, type, false);
                    root.GrpIndSettings.addNewSettings(iModule, SettingsType.Individual, type, false);
                }
            }
        }

        protected static void AddException(Dictionary<AutoGRAPHShell.InstalledModule, string> exceptions, AutoGRAPHShell.InstalledModule iModule, string message)
        {
            if (exceptions == null)
                return;
            if (exceptions.ContainsKey(iModule))
                exceptions[iModule] = exceptions[iModule] + Environment.NewLine + message;
            else
                exceptions.Add(iModule, message);
        }

        /// <summary>The module's windows; the shell without windows has none.</summary>
        protected virtual object[] GetPanels(AutoGRAPHShell.InstalledModule iModule, Dictionary<AutoGRAPHShell.InstalledModule, string> exceptions)
        {
            return null;
        }

        /// <summary>Applies the module's translation to its windows; nothing without windows.</summary>
        protected virtual void TranslatePanels(XmlElement xmlElement, object[] panels)
        {
        }

        /// <summary>Applies the module's translation to the module's own texts; nothing without a translation.</summary>
        protected virtual void TranslateFields(XmlElement xmlElement, AGInterfaces.IAutoGRAPHModule module)
        {
        }

        /// <summary>Tells the user of an error; without windows it goes to the log.</summary>
        protected virtual void HandleException(string str)
        {
            GlobalSettings.LogError(str);
        }
    }
}
