using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AGInterfaces.ModuleProviders;
using AutoGRAPHShell.Modules.PropertiesRegistry;

namespace AutoGRAPHShell.Classes.ModuleProviders
{
    /// <summary>
    /// Provider of the properties registry: the registry properties of an element are kept in the common
    /// settings (GrpComSettings) that the scheme's properties registry module holds in the element's node.
    /// Reading takes a property by name from the node (and, for an inherited read, from the groups above
    /// it); writing goes through GlobalSettings.SetPropsGeneral. The UI provider tells the windows.
    /// </summary>
    public class PropertiesRegistryProvider : ModuleProvider, IPropertiesRegistryProvider
    {
        public PropertiesRegistryProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule)
        {
        }

        private GlobalSettings Settings => Shell.settings;

        /// <summary>The registry's properties of the node and, when inherited, of the groups above it (nearest first).</summary>
        private IEnumerable<RegistryProperty[]> GetPropertyLevels(ElementType element, Guid guid, bool inherited)
        {
            var registry = Settings?.propertiesRegistryModule;
            var elements = Settings?.GetElements(element, true);
            if (registry == null || elements == null || !elements.ElementGuids.TryGetValue(guid, out GroupOrElementInfo info))
                yield break;
            for (var node = info as ElementNode; node != null; node = inherited ? node.Parent as ElementNode : null)
            {
                var settings = node.GrpComSettings.getSettings(registry);
                var properties = settings != null && settings.Length >= 1 ? (settings[0] as GrpComSettings)?.properties : null;
                if (properties != null)
                    yield return properties;
            }
        }

        /// <summary>The value a property had at dateTime: a value table gives its entry of that moment (now when not given).</summary>
        private static object ValueAt(object value, DateTime dateTime, bool withTables)
        {
            if (!(value is PropertyTable table) || withTables)
                return value;
            if (dateTime == default(DateTime))
                return table.GetCurrentValue();
            return table.Entries.LastOrDefault(e => (e.startDT == null || e.startDT <= dateTime) && (e.endDT == null || dateTime < e.endDT))?.value;
        }

        private void ReadProps(ElementType element, Guid guid, bool inherited, RegistryProperty[] properties, DateTime dateTime, bool withTables)
        {
            if (properties == null)
                return;
            var levels = GetPropertyLevels(element, guid, inherited).ToArray();
            foreach (var property in properties.Where(p => p != null))
            {
                var stored = levels.Select(level => level.FirstOrDefault(p => !p.IsDirectory && string.Equals(p.name, property.name, StringComparison.OrdinalIgnoreCase)))
                    .FirstOrDefault(p => p != null);
                if (stored == null)
                {
                    property.value = null;
                    continue;
                }
                property.ID = stored.ID;
                property.ParentID = stored.ParentID;
                property.type = stored.type;
                property.IsReadOnly = stored.IsReadOnly;
                property.value = ValueAt(stored.value, dateTime, withTables);
            }
        }

        public void GetProps(ElementType element, Guid guid, bool inherited, RegistryProperty property, DateTime dateTime = default(DateTime))
        {
            GetProps(element, guid, inherited, new[] { property }, dateTime);
        }

        public void GetProps(ElementType element, Guid guid, bool inherited, RegistryProperty[] properties, DateTime dateTime = default(DateTime))
        {
            Shell.InCrossWorking(() => ReadProps(element, guid, inherited, properties, dateTime, false));
        }

        public void GetPropsTable(ElementType element, Guid guid, bool inherited, RegistryProperty[] properties, bool withTables)
        {
            Shell.InCrossWorking(() => ReadProps(element, guid, inherited, properties, default(DateTime), withTables));
        }

        public void GetPropsTable(ElementType element, Guid guid, bool inherited, RegistryProperty property, bool withTables)
        {
            GetPropsTable(element, guid, inherited, new[] { property }, withTables);
        }

        public Dictionary<string, PropType> GetPropTypes(ElementType element, Guid guid, bool inherited)
        {
            var result = new Dictionary<string, PropType>(StringComparer.OrdinalIgnoreCase);
            foreach (var level in GetPropertyLevels(element, guid, inherited))
                foreach (var property in level.Where(p => !p.IsDirectory && p.name != null && !result.ContainsKey(p.name)))
                    result.Add(property.name, property.type);
            return result;
        }

        public void SetProps(ElementType element, Guid guid, RegistryProperty property)
        {
            SetProps(element, guid, new[] { property }, true);
        }

        public void SetProps(ElementType element, Guid guid, RegistryProperty property, bool savable)
        {
            SetProps(element, guid, new[] { property }, savable);
        }

        public void SetProps(ElementType element, Guid guid, RegistryProperty property, bool savable, DateTime dateTime)
        {
            SetProps(element, guid, new[] { property }, savable, dateTime);
        }

        public void SetPropsTable(ElementType element, Guid guid, RegistryProperty[] properties)
        {
            WriteProps(true, element, guid, properties, true, default(DateTime));
        }

        public void SetPropsTable(ElementType element, Guid guid, RegistryProperty property)
        {
            SetPropsTable(element, guid, new[] { property });
        }

        /// <summary>
        /// Stores the properties; when they changed the open setup window or the modules are told, and a
        /// savable change marks the scheme modified.
        /// </summary>
        public void SetProps(ElementType element, Guid guid, RegistryProperty[] properties, bool savable, DateTime dateTime = default(DateTime))
        {
            WriteProps(false, element, guid, properties, savable, dateTime);
        }

        public void SetProps(ElementType element, System.Collections.Generic.Dictionary<Guid, RegistryProperty[]> properties, bool savable, DateTime dateTime = default(DateTime))
        {
            foreach (var item in properties)
                SetProps(element, item.Key, item.Value, savable, dateTime);
        }

        public void SetPropsTable(ElementType element, System.Collections.Generic.Dictionary<Guid, RegistryProperty[]> properties)
        {
            foreach (var item in properties)
                SetPropsTable(element, item.Key, item.Value);
        }

        private void WriteProps(bool isTableProperties, ElementType element, Guid guid, RegistryProperty[] properties, bool savable, DateTime dateTime)
        {
            if (Settings == null || properties == null || properties.Length == 0)
                return;
            bool changed = Shell.InCrossWorking(() => Settings.SetPropsGeneral(isTableProperties, element, guid, Shell.setupMode, properties, false, dateTime));
            if (!changed)
                return;
            CheckSetupForm(element);
            if (savable && Settings.CurrentScheme != null)
                Settings.CurrentScheme.WasModified = true;
        }

        /// <summary>A setup window of the element type takes the change itself; without windows the modules are told at once.</summary>
        protected virtual void CheckSetupForm(ElementType element)
        {
            FireSetProps(element);
        }

        public virtual void FireSetProps(ElementType element)
        {
            FireSetPropsMethod(element);
        }

        /// <summary>Tells every module of the scheme that registry properties of the element type changed.</summary>
        protected void FireSetPropsMethod(ElementType element)
        {
            var exceptions = new Dictionary<global::AutoGRAPHShell.UI.Classes.InstalledModule, string>();
            foreach (var module in Settings.GetModulesIncludesAutoAdded().ToArray())
            {
                try
                {
                    module.Module.FireChanges(module.CreateShellProvider(Shell) as IAutoGRAPHShell, SettingsType.PropertiesRegistry, element, null, InstalledModule.GUID);
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogFatal("PropertiesRegistryProvider.FireSetProps", ex, module);
                    if (module is global::AutoGRAPHShell.UI.Classes.InstalledModule uiModule)
                        exceptions[uiModule] = ex.Message;
                }
            }
            SetSchemeModifiedFlag(exceptions);
        }

        /// <summary>The scheme was changed by the properties; modules that failed on it are in exceptions.</summary>
        protected virtual void SetSchemeModifiedFlag(Dictionary<global::AutoGRAPHShell.UI.Classes.InstalledModule, string> exceptions)
        {
            if (Settings.CurrentScheme != null)
                Settings.CurrentScheme.WasModified = true;
            foreach (var item in exceptions)
                GlobalSettings.LogError(item.Key.Caption + ": " + item.Value);
        }
    }
}
