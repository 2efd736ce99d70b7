using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AGInterfaces;
using AGInterfaces.Logger;
using AGInterfaces.ModuleProviders;
using DryIoc;

namespace AutoGRAPHShell
{
    /// <summary>
    /// What the shell offers the module (AGInterfaces.IAutoGRAPHShell) without its windows: its settings,
    /// folders, the other modules and the providers through which it reaches them.
    /// </summary>
    public partial class ShellProvider : AGInterfaces.IAutoGRAPHShell
    {
        private IAGLogger logger;

        /// <summary>The scheme's settings the module belongs to.</summary>
        public Classes.GlobalSettings settings => iModule?.Settings;

        public Guid Guid => iModule == null ? Guid.Empty : iModule.GUID;

        public AGInterfaces.IAutoGRAPHModule module => iModule?.Module;

        public virtual Guid SchemeGuid => settings?.CurrentScheme == null ? Guid.Empty : settings.CurrentScheme.GUID;

        public virtual string SchemeFileName => settings?.CurrentScheme == null ? string.Empty : settings.CurrentScheme.Name;

        /// <summary>The shell's log (GlobalSettings.Log*).</summary>
        public IAGLogger Logger => logger ?? (logger = new Classes.LoggerProvider(null));

        public string ShellFolder => Classes.GlobalSettings.shellFolder;

        public string UserDataFolder => Classes.GlobalSettings.userDataFolder;

        public string CommonDataFolder => Classes.GlobalSettings.commonDataFolder;

        public string ModulesFolder => Path.Combine(Classes.GlobalSettings.shellFolder, Classes.GlobalSettingsConstructor.ModulesSubfolder);

        /// <summary>Two-letter code of the language the interface runs in.</summary>
        public string TwoLetterLang => System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;

        #region Providers
        public IViewerProvider Viewer { get; set; }

        public IPropertiesRegistryProvider PropertiesRegistry { get; set; }

        public IDeviceSelectorProvider DeviceSelector { get; set; }

        public IModuleProvider TripsSelector { get; set; }

        public ITechControlProvider TechControl { get; set; }

        public AGInterfaces.UI.ModuleProviders.IDeviceDataHandlerProvider DeviceDataHandler { get; set; }

        /// <summary>Creates the providers through which the module reaches the others; the windows' shell provider makes them.</summary>
        public virtual void InitializeModuleProviders()
        {
        }
        #endregion

        #region Settings
        /// <summary>Settings of the module of the given kind for the element (its own ones with an empty guid); null when there are none.</summary>
        public IAutoGRAPHSettings[] GetMySettings(SettingsType type, ElementType element, Guid guid = default(Guid), InheritType inheritType = InheritType.Default)
        {
            return settings?.GetMySettings(type, element, guid, inheritType, iModule);
        }

        /// <summary>Stores settings of the module of the given kind for the element (a change of the scheme) and tells the modules of the change.</summary>
        public void SetMySettings(IAutoGRAPHSettings[] newSettings, SettingsType type, ElementType element, Guid guid)
        {
            var previous = settings.SetMySettings(newSettings, type, element, guid, iModule);
            if (settings.CurrentScheme != null)
                settings.CurrentScheme.WasModified = true;
            var changed = new PrevSettingsDelegates((t, e, g, i) =>
                t == type && e == element && g == guid ? previous : GetMySettings(t, e, g, i));
            NotifyModules(element, type, changed);
        }
        #endregion

        #region Modules
        public Guid[] GetModulesGuidArray(Func<AGInterfaces.IAutoGRAPHModule, bool> predicate)
        {
            return settings.installedModules.Where(m => predicate(m.Module)).Select(m => m.GUID).ToArray();
        }

        /// <summary>The module with the guid, as other modules see it; null when the scheme has none.</summary>
        public ModuleInfo GetModuleInfo(Guid guid)
        {
            var found = settings.installedModules.FirstOrDefault(m => m.GUID == guid);
            return found == null ? null : new ModuleInfo(found.GUID, found.Module, found.ShellProvider, found.Name);
        }

        /// <summary>Runs func with a shell provider of the module with moduleGuid (made from this one); null when there is no such module.</summary>
        public object ExecuteByAnotherProvider(Func<AGInterfaces.IAutoGRAPHShell, object> func, Guid moduleGuid)
        {
            var other = settings.installedModules.FirstOrDefault(m => m.GUID == moduleGuid);
            if (other == null)
                return null;
            return InCrossWorking(() => func(other.CreateShellProvider(this)));
        }

        /// <summary>Runs work that calls into other modules; a failure there is logged and gives the default value.</summary>
        public T InCrossWorking<T>(Func<T> work)
        {
            try
            {
                return work();
            }
            catch (Exception ex)
            {
                Logger.LogError("Cross-module call of " + iModule, ex);
                return default(T);
            }
        }

        public void InCrossWorking(Action work)
        {
            InCrossWorking(() =>
            {
                work();
                return true;
            });
        }

        /// <summary>As InCrossWorking(work), for a call made through the modules of the interface moduleType (named in the log).</summary>
        public T InCrossWorking<T>(Func<T> work, Type moduleType)
        {
            try
            {
                return work();
            }
            catch (Exception ex)
            {
                Logger.LogError("Cross-module call of " + iModule + (moduleType == null ? "" : " through " + moduleType.Name), ex);
                return default(T);
            }
        }

        public void InCrossWorking(Action work, Type moduleType)
        {
            InCrossWorking(() =>
            {
                work();
                return true;
            }, moduleType);
        }

        /// <summary>Runs the delegate; the windows' shell provider runs it on the interface thread.</summary>
        public virtual object InvokeMethod(Delegate method)
        {
            return method.DynamicInvoke();
        }

        public virtual object InvokeMethod(Delegate method, params object[] args)
        {
            return method.DynamicInvoke(args);
        }

        /// <summary>Tells every module (through its own shell provider) that settings of the kinds changed for the element type.</summary>
        protected void NotifyModules(ElementType element, SettingsType types, PrevSettingsDelegates previousSettings, Dictionary<InstalledModule, string> failures = null)
        {
            foreach (var installed in settings.installedModules.ToArray())
            {
                try
                {
                    installed.Module.FireChanges(installed.CreateShellProvider(this), types, element, previousSettings, Guid);
                }
                catch (Exception ex)
                {
                    Classes.GlobalSettings.LogFatal("ShellProvider.FireChanges", ex, installed);
                    if (failures != null)
                        failures[installed] = ex.Message;
                }
            }
        }

        /// <summary>
        /// The module's settings of the kinds were changed (for the element type): every module is told, with the
        /// settings the module had before (common and individual) to compare with.
        /// </summary>
        public void FireSetSettings(SettingsType types, ElementType element, IAutoGRAPHSettings[] prevCommonSettings, IAutoGRAPHSettings[] prevIndividualSettings)
        {
            NotifyModules(element, types, new PrevSettingsDelegatesShell(iModule, prevCommonSettings, prevIndividualSettings, settings));
        }

        /// <summary>How many calculations run side by side: one per processor.</summary>
        public int GetCalculationThreadsCount()
        {
            return Environment.ProcessorCount;
        }

        /// <summary>The parameters the device-data handlers compute for the device, per handler; the non-window handlers describe none.</summary>
        public virtual Dictionary<ModuleInfo, DevPrmsGroupInfo[]> GetDeviceDataHandlersDevPrmInfo(Guid guid, DevPrmsType type, ImagesSize imagesSize)
        {
            return null;
        }

        /// <summary>
        /// The handlers' parameters (GetDeviceDataHandlersDevPrmInfo) as rows of a tree: a row per handler, under it
        /// its groups with their parameters and its parameters outside groups; null when no handler describes any.
        /// </summary>
        public DevPrmTreeListNode[] GetDeviceDataHandlersDevPrmTreeListNodes(Guid guid, DevPrmsType type, ImagesSize imagesSize)
        {
            var infos = GetDeviceDataHandlersDevPrmInfo(guid, type, imagesSize);
            if (infos == null)
                return null;
            var rows = new List<DevPrmTreeListNode>();
            Func<int, string, string, bool, DevPrmInfo, int> addRow = (parentId, name, caption, isGroup, info) =>
            {
                rows.Add(new DevPrmTreeListNode
                {
                    ID = rows.Count + 1,
                    ParentID = parentId,
                    name = name,
                    caption = caption,
                    simpleName = name,
                    simpleCaption = caption,
                    IsGroup = isGroup,
                    grpOrPrmInfo = info
                });
                return rows.Count;
            };
            foreach (var handler in infos)
            {
                int handlerId = addRow(0, handler.Key.Caption, handler.Key.Caption, true, null);
                foreach (var entry in handler.Value)
                {
                    if (entry is DevPrmInfo parameter)
                    {
                        addRow(handlerId, parameter.name, parameter.caption, false, parameter);
                        continue;
                    }
                    int groupId = addRow(handlerId, entry.name, entry.caption, true, null);
                    foreach (var member in entry.devPrmInfoArray ?? new DevPrmInfo[0])
                        addRow(groupId, member.name, member.caption, false, member);
                }
            }
            return rows.ToArray();
        }

        /// <summary>The formatters of values the container holds (registered at start-up); null without one.</summary>
        void AGInterfaces.IAutoGRAPHShell.AddMissingSettingsElement(GroupOrElementInfo node)
        {
            AddMissingSettingsElement((ElementNode)node);
        }

        public IDataViewerFormatters GetFormatters()
        {
            return Classes.GlobalSettings.Container?.Resolve(typeof(IDataViewerFormatters), null, IfUnresolved.ReturnDefault) as IDataViewerFormatters;
        }

        /// <summary>Object that holds the calculation resources; the caller disposes it.</summary>
        public IDisposable CreateAga2Obj(bool forDrawing)
        {
            return new CalculationResources(forDrawing);
        }

        /// <summary>
        /// Stand-in for the calculation engine's resource object (the engine is not part of the program): it
        /// notes what it was made for and that it was released.
        /// </summary>
        private sealed class CalculationResources : IDisposable
        {
            public CalculationResources(bool forDrawing)
            {
                ForDrawing = forDrawing;
            }

            public bool ForDrawing { get; }

            public bool Disposed { get; private set; }

            public void Dispose()
            {
                Disposed = true;
            }
        }
        #endregion

        #region Files
        /// <summary>Full name of fileName; a relative name is taken relative to folder when tryRelative is set, else to the current folder.</summary>
        public string GetAbsoluteFileName(string folder, string fileName, bool tryRelative)
        {
            if (string.IsNullOrEmpty(fileName) || Path.IsPathRooted(fileName))
                return fileName;
            return Path.GetFullPath(tryRelative && !string.IsNullOrEmpty(folder) ? Path.Combine(folder, fileName) : fileName);
        }

        /// <summary>fileName relative to folder when tryRelative is set and the file lies in folder; else its full name.</summary>
        public string GetRelativeFileName(string folder, string fileName, bool tryRelative)
        {
            if (string.IsNullOrEmpty(fileName))
                return fileName;
            var full = GetAbsoluteFileName(folder, fileName, true);
            if (!tryRelative || string.IsNullOrEmpty(folder))
                return full;
            var root = Path.GetFullPath(folder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? full.Substring(root.Length) : full;
        }
        #endregion
    }
}
