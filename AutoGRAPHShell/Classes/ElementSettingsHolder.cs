using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// One kind of settings (group common, group individual, element common or element individual)
    /// that an element tree node holds: per module class, the module's array of settings objects.
    /// </summary>
    public class ElementSettingsHolder
    {
        public Dictionary<UI.Classes.ModuleClassInfo, IAutoGRAPHSettings[]> Settings { get; set; } = new Dictionary<UI.Classes.ModuleClassInfo, IAutoGRAPHSettings[]>();

        public IAutoGRAPHSettings[] getSettings(InstalledModule module)
        {
            return Settings.TryGetValue(module.ModuleInfo, out IAutoGRAPHSettings[] settings) ? settings : null;
        }

        /// <summary>Replaces the module's settings; true when they were not already the same array.</summary>
        public bool updateSettings(InstalledModule module, IAutoGRAPHSettings[] settings)
        {
            if (getSettings(module) == settings)
                return false;
            Settings[module.ModuleInfo] = settings;
            return true;
        }

        /// <summary>
        /// Gives every installed module of the scheme that holds none of the kind for the element the module's new
        /// settings (what its sheets of the elements window edit); a module that makes none gets an empty slot with
        /// appendDefaultValues only. A module whose new settings can't be made has its name in appendInvalidNames and
        /// "name: error" in validateResults (when given).
        /// </summary>
        public void addMissingSettings(AutoGRAPHShell.Classes.GlobalSettings settings, SettingsType type, ElementType element, bool appendDefaultValues,
            ICollection<string> validateResults = null, ICollection<string> appendInvalidNames = null, Guid elementID = default(Guid))
        {
            if (settings == null)
                return;
            foreach (InstalledModule module in settings.GetModulesIncludesAutoAdded())
            {
                if (module?.ModuleInfo == null || Settings.ContainsKey(module.ModuleInfo))
                    continue;
                IAutoGRAPHSettings[] moduleSettings = null;
                try
                {
                    moduleSettings = module.Module.GetSettingsObject(module.CreateShellProvider(element) as IAutoGRAPHShell, type, element);
                }
                catch (Exception ex)
                {
                    validateResults?.Add(module.Name + ": " + ex.Message);
                }
                if (moduleSettings == null)
                    appendInvalidNames?.Add(module.Name);
                if (moduleSettings != null || appendDefaultValues)
                    Settings[module.ModuleInfo] = moduleSettings;
            }
        }

        /// <summary>Replaces the module's settings with settings handed over as an object (an array of settings objects).</summary>
        public bool updateSettings(InstalledModule module, object settings)
        {
            return updateSettings(module, settings as IAutoGRAPHSettings[]);
        }

        /// <summary>Inserts settings objects into the module's array at index; a negative index or one past the end appends.</summary>
        public void addSettings(InstalledModule module, IAutoGRAPHSettings[] settings, int index)
        {
            List<IAutoGRAPHSettings> list = (getSettings(module) ?? new IAutoGRAPHSettings[0]).ToList();
            list.InsertRange(index < 0 || index > list.Count ? list.Count : index, settings);
            Settings[module.ModuleInfo] = list.ToArray();
        }

        /// <summary>Removes the settings object at index from the module's array; with the last one the module's settings go (the element takes its group's again).</summary>
        public SetSettingsResult removeSettings(InstalledModule module, int index)
        {
            IAutoGRAPHSettings[] settings = getSettings(module);
            if (settings == null || index < 0 || index >= settings.Length)
                return SetSettingsResult.NothingChanged;
            if (settings.Length == 1)
                Settings.Remove(module.ModuleInfo);
            else
                Settings[module.ModuleInfo] = settings.Where((s, i) => i != index).ToArray();
            return SetSettingsResult.Changed;
        }

        /// <summary>Gives the module new settings of the kind for the element type when it holds none; true when added.</summary>
        public bool addNewSettings(InstalledModule module, SettingsType type, ElementType element, bool replace)
        {
            if (!replace && getSettings(module) != null)
                return false;
            IAutoGRAPHSettings[] settings = module.Module.GetSettingsObject(module.CreateShellProvider(element) as IAutoGRAPHShell, type, element);
            if (settings == null)
                return false;
            Settings[module.ModuleInfo] = settings;
            return true;
        }
    }
}
