using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AGInterfaces;
using AutoGRAPHShell.UI.Classes;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// Loading an opened scheme into the settings: its element trees, its modules (each with its stored name,
    /// Guid and settings), the links between them, their windows and bars, then the work of the loaded scheme.
    /// </summary>
    public partial class GlobalSettingsConstructor
    {
        /// <summary>
        /// Puts the scheme the storage opened into newGlobalSettings. A module whose class is not available is
        /// left out (and logged); errors of single modules are shown together at the end.
        /// </summary>
        public async Task<SchemeLoadingResult> LoadSchemeAsync(GlobalSettings newGlobalSettings, SchemeOpeningResult opening)
        {
            var loadingResult = new SchemeLoadingResult();
            var exceptions = new Dictionary<AutoGRAPHShell.InstalledModule, string>();
            var linkFiredModules = new List<AutoGRAPHShell.InstalledModule>();
            var changedElementsContainer = new ChangedElementsContainer();

            OleInitialization();
            SetPhotoStorage(newGlobalSettings);

            LoadElements(newGlobalSettings.Devices, opening?.DevicesStore);
            LoadElements(newGlobalSettings.GeoFences, opening?.GeoFencesStore);
            LoadElements(newGlobalSettings.Drivers, opening?.DriversStore);
            LoadElements(newGlobalSettings.Implements, opening?.ImplementsStore);
            LoadElements(newGlobalSettings.Tasks, opening?.TasksStore);

            var scheme = opening?.SchemeStore;
            var storedModules = scheme?.Modules ?? new CustomStoreModule[0];
            var loaded = new List<Tuple<AutoGRAPHShell.InstalledModule, CustomStoreModule>>();
            foreach (var stored in storedModules.Where(m => m != null))
            {
                var moduleInfo = availableModules.FirstOrDefault(m => m.TypeFullName == stored.ClassName);
                if (moduleInfo == null)
                {
                    GlobalSettings.LogWarn("Module " + stored.ModuleName + " (" + stored.ClassName + ") is not available");
                    loadingResult.Recompiling = true;
                    continue;
                }
                var security = opening.SecurityStore?.ModulesSettings?.FirstOrDefault(s => s.ModuleGuid == stored.ModuleGuid);
                var iModule = CreateStoredModule(newGlobalSettings, moduleInfo, stored, scheme.ClassesSettings?.FirstOrDefault(c => c?.ClassName == stored.ClassName),
                    security, exceptions, loadingResult,
                    opening.DesktopViewStore?.Modules?.FirstOrDefault(m => m.ModuleGuid == stored.ModuleGuid), opening);
                if (iModule != null)
                    loaded.Add(Tuple.Create(iModule, stored));
            }

            var added = AddMissingBuiltInModules(newGlobalSettings, exceptions);

            // The main image selector makes its images (which the element selectors' trees show) from its class settings,
            // none before them, ahead of any module's panels, as the options window has it do when those settings change;
            // the device data handler then its status images (of the device images' sizes), which its designer's wizards list.
            foreach (var imageModule in new[] { newGlobalSettings.mainImageSelectorModule, newGlobalSettings.deviceDataHandlerModule })
            try
            {
                imageModule?.Module.FireChanges(imageModule.ShellProvider, SettingsType.Common, ElementType.Options,
                    new PrevSettingsDelegates((type, element, guid, inheritType) => null), Guid.Empty);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogFatal("FireChanges", ex, imageModule);
                AddException(exceptions, imageModule, ex.Message);
            }

            foreach (var pair in loaded)
            {
                var schemeStoreModule = scheme.ModulesSettings?.FirstOrDefault(m => m.ModuleName == pair.Item2.ModuleName);
                if (LinkStoredModule(newGlobalSettings, pair.Item1, schemeStoreModule))
                    linkFiredModules.Add(pair.Item1);
            }

            foreach (var iModule in loaded.Select(pair => pair.Item1).Concat(added))
            {
                var schemeStoreModule = scheme?.ModulesSettings?.FirstOrDefault(m => m.ModuleName == iModule.Name);
                var desktopModuleStore = opening?.DesktopStore?.Modules?.FirstOrDefault(m => m.ModuleGuid == iModule.GUID);
                var panels = GetPanels(iModule, exceptions);
                if (panels != null)
                {
                    TranslatePanels(iModule.ModuleInfo.xmlElement, panels);
                    await SomeAction_Panels(newGlobalSettings, exceptions, schemeStoreModule, scheme?.ClassesSettings, opening?.DesktopStore?.Modules,
                        opening?.DesktopViewStore?.Modules, null, storedModules, iModule, panels, desktopModuleStore, iModule.CommonSettings, loadingResult);
                }
                CreateBarItems(iModule, ref exceptions, desktopModuleStore);
            }

            RestoreClassicMenu();
            ExtraPartLoadScheme(newGlobalSettings, loadingResult, exceptions, linkFiredModules, changedElementsContainer);

            if (exceptions.Count > 0)
                HandleException(string.Join(Environment.NewLine, exceptions.Select(e => e.Key.Name + ": " + e.Value)));
            return loadingResult;
        }

        /// <summary>
        /// Adds to the scheme one module of each of the shell's own classes marked AutoAdded that it holds none of (a new
        /// scheme, or one stored without them), with the settings it makes. The selectors the shell adds for the modules
        /// that link to them (devices, geofences, time span) are not the scheme's own and are left to those links.
        /// </summary>
        private List<AutoGRAPHShell.InstalledModule> AddMissingBuiltInModules(GlobalSettings globalSettings, Dictionary<AutoGRAPHShell.InstalledModule, string> exceptions)
        {
            var added = new List<AutoGRAPHShell.InstalledModule>();
            foreach (var moduleInfo in availableModules.Where(m => m.Attribute.AutoAdded && m.IsShellModule
                && !typeof(IDeviceSelector).IsAssignableFrom(m.Type) && !typeof(IGeoFenceSelector).IsAssignableFrom(m.Type)
                && !typeof(ITimeSpanSelector).IsAssignableFrom(m.Type)).ToList())
            {
                if (globalSettings.installedModules.Any(m => m.parentModule == null && m.ModuleInfo.TypeFullName == moduleInfo.TypeFullName))
                    continue;
                var iModule = CreateSchemeModule(globalSettings, moduleInfo, exceptions, null, null, null);
                if (iModule != null)
                    added.Add(iModule);
            }
            return added;
        }

        /// <summary>
        /// The groups (parents first) and elements of the store as the container's nodes; a tree that holds no group
        /// (a new scheme's) gets its root group, first, holding the elements.
        /// </summary>
        private static void LoadElements(Elements elements, ElementsStore store)
        {
            if (elements == null)
                return;
            var nodes = new List<ElementNode>();
            var byGuid = new Dictionary<Guid, ElementNode>();
            IEnumerable<GroupStore> all = (store?.Groups ?? new GroupStore[0]).Concat(store?.Elements ?? new ElementStore[0]);
            foreach (var item in all.Where(i => i != null))
            {
                var node = new ElementNode(item.Name)
                {
                    GUID = item.GUID,
                    Type = item is ElementStore ? GroupNodeType.Element : GroupNodeType.Group,
                };
                if (item is ElementStore element && element.KmlObject != null)
                    node.SetKMLObject(element.KmlObject, element.KmlStyle, null, ElementType.RootSettings);
                nodes.Add(node);
                byGuid[node.GUID] = node;
            }
            var stores = all.Where(i => i != null).ToList();
            for (int i = 0; i < nodes.Count; i++)
            {
                if (byGuid.TryGetValue(stores[i].ParentGUID, out var parent) && parent != nodes[i])
                    nodes[i].Parent = parent;
            }
            if (!nodes.Any(n => n.Type == GroupNodeType.Group))
            {
                var root = new ElementNode(GlobalSettings.CommonFields.str_RootGroup) { GUID = Guid.NewGuid(), Type = GroupNodeType.Group };
                foreach (var node in nodes)
                    node.Parent = root;
                nodes.Insert(0, root);
            }
            // The roots first, then each group's children after it.
            var ordered = new List<ElementNode>();
            void Add(ElementNode node)
            {
                ordered.Add(node);
                foreach (var child in nodes.Where(n => n.Parent == node))
                    Add(child);
            }
            foreach (var root in nodes.Where(n => n.Parent == null))
                Add(root);
            foreach (var node in ordered)
                node.Children = ordered.Where(n => n.Parent == node).Cast<GroupOrElementInfo>().ToArray();
            elements.Set(ordered.ToArray());
        }

        /// <summary>
        /// A module of the scheme made again: its class's object under the stored name and Guid, initialised,
        /// with its stored individual settings and its class's stored common settings (each checked by the module)
        /// or, where none are stored, the ones it makes; and with the settings the scheme's groups and elements hold for it.
        /// </summary>
        private AutoGRAPHShell.InstalledModule CreateStoredModule(GlobalSettings globalSettings, ModuleClassInfo moduleInfo, CustomStoreModule stored,
            CustomStoreModuleClass storedClass,
            CustomSecurityStoreModule securityStore, Dictionary<AutoGRAPHShell.InstalledModule, string> exceptions, SchemeLoadingResult loadingResult,
            CustomStoreModule desktopViewStore, SchemeOpeningResult opening)
        {
            AutoGRAPHShell.InstalledModule iModule;
            try
            {
                iModule = CreateInstanceModule(stored.ModuleName, stored.ModuleGuid == Guid.Empty ? Guid.NewGuid() : stored.ModuleGuid,
                    moduleInfo, null, securityStore, globalSettings);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError("Module " + moduleInfo.TypeFullName + " is not created", ex);
                loadingResult.Recompiling = true;
                return null;
            }

            iModule.ShellProvider = iModule.CreateShellProvider();
            var shell = iModule.ShellProvider as AGInterfaces.IAutoGRAPHShell;
            try
            {
                iModule.Module.Initialize(shell);
                iModule.CommonSettings = StoredOrNewSettings(iModule, shell, storedClass?.NewSettings, SettingsType.Common, loadingResult);
                iModule.IndividualSettings = StoredOrNewSettings(iModule, shell, stored.NewSettings, SettingsType.Individual, loadingResult);
                LoadNodeSettings(globalSettings, opening, iModule);
                AddRootGroupSettings(globalSettings, iModule);
                TranslateFields(moduleInfo.xmlElement, iModule.Module);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogFatal("Initialize", ex, iModule);
                AddException(exceptions, iModule, ex.Message);
            }
            LoadViewSettings(iModule, stored.ModuleName, loadingResult, desktopViewStore, exceptions, true);

            globalSettings.installedModules.Add(iModule);
            globalSettings.RegisterBuiltInModule(iModule);
            return iModule;
        }

        /// <summary>
        /// Gives the scheme's groups and elements the module's settings the opened stores keep for them: the common ones
        /// stored under its class's name, its own under its name (and a device the serial number its selector's settings keep).
        /// </summary>
        private static void LoadNodeSettings(GlobalSettings globalSettings, SchemeOpeningResult opening, AutoGRAPHShell.InstalledModule iModule)
        {
            var stores = new[] { opening?.DevicesStore, opening?.GeoFencesStore, opening?.DriversStore, opening?.ImplementsStore, opening?.TasksStore };
            for (int i = 0; i < stores.Length; i++)
            {
                IEnumerable<GroupStore> all = (stores[i]?.Groups ?? new GroupStore[0]).Concat(stores[i]?.Elements ?? new ElementStore[0]);
                foreach (var item in all.Where(item => item != null))
                {
                    if (!(globalSettings.GetElements(TreeTypes[i], false).ElementGuids.TryGetValue(item.GUID, out var info) && info is ElementNode node))
                        continue;
                    TakeStored(node.GrpComSettings, iModule, item.GrpComSettings?.FirstOrDefault(s => s?.ClassName == iModule.ModuleInfo.TypeFullName)?.NewSettings);
                    TakeStored(node.GrpIndSettings, iModule, item.GrpIndSettings?.FirstOrDefault(s => s?.ModuleName == iModule.Name)?.NewSettings);
                    if (item is ElementStore element)
                    {
                        TakeStored(node.ElmComSettings, iModule, element.ElmComSettings?.FirstOrDefault(s => s?.ClassName == iModule.ModuleInfo.TypeFullName)?.NewSettings);
                        TakeStored(node.ElmIndSettings, iModule, element.ElmIndSettings?.FirstOrDefault(s => s?.ModuleName == iModule.Name)?.NewSettings);
                        // the device's serial number, which the shell's GetSerialNumber reads from the node, is the one its serial number selector's settings keep
                        if (node.ElmComSettings.getSettings(iModule)?.FirstOrDefault() is Modules.SerialNumberSelector.DevComSettings serial)
                            node.SerialNo = serial.serialNumber;
                    }
                }
            }
        }

        private static void TakeStored(UI.ElementSettingsHolder holder, AutoGRAPHShell.InstalledModule iModule, AGInterfaces.AutoGRAPHSettings[] stored)
        {
            if (stored != null)
                holder.updateSettings(iModule, stored.Select(e => e.Settings).ToArray());
        }

        /// <summary>
        /// The stored settings of the kind as the module checks them, or, when none are stored, the ones it makes
        /// (as the options window asks for their sheets).
        /// </summary>
        private static IAutoGRAPHSettings[] StoredOrNewSettings(AutoGRAPHShell.InstalledModule iModule, AGInterfaces.IAutoGRAPHShell shell,
            AGInterfaces.AutoGRAPHSettings[] stored, SettingsType type, SchemeLoadingResult loadingResult)
        {
            var settings = stored?.Select(e => e.Settings).ToArray();
            if (settings == null)
                return iModule.Module.GetSettingsObject(shell, type, ElementType.Options);
            var validated = iModule.Module.SettingsObjectValidate(shell, settings, null, Guid.Empty);
            loadingResult.Recompiling |= validated != null && validated.needRecompile;
            return validated?.settingsArray as IAutoGRAPHSettings[] ?? settings;
        }

        /// <summary>
        /// Gives the module the links the scheme stores for it: each link slot (as RelinkModules counts them) the module
        /// of the stored name that is of the slot's interface, stored under that interface. True when it has any.
        /// </summary>
        private static bool LinkStoredModule(GlobalSettings globalSettings, AutoGRAPHShell.InstalledModule iModule, SchemeStoreModule schemeStoreModule)
        {
            var links = schemeStoreModule?.Links;
            if (links == null || links.Length == 0)
                return false;
            iModule.LinkedModules = UI.Classes.InstalledModule.LinkSlots(iModule.ModuleInfo.Type)
                .Select(slot => links.Where(link => link != null && (string.IsNullOrEmpty(link.ModuleInterface) || link.ModuleInterface == slot.Property.Name || link.ModuleInterface == slot.Property.FullName))
                    .Select(link => globalSettings.installedModules.FirstOrDefault(m => m.Name == link.ModuleName && slot.Property.IsInstanceOfType(m.Module)))
                    .FirstOrDefault(m => m != null))
                .ToArray();
            return iModule.LinkedModules.Any(m => m != null);
        }
    }
}
