using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.Classes
{
    public partial class GlobalSettings
    {
        /// <summary>The shell's own modules of the scheme, one of each kind; null while the scheme has none.</summary>
        public AutoGRAPHShell.InstalledModule deviceDataHandlerModule;
        public AutoGRAPHShell.InstalledModule mainImageSelectorModule;
        public AutoGRAPHShell.InstalledModule serialNumberSelectorModule;
        public AutoGRAPHShell.InstalledModule timeZoneSelectorModule;
        public AutoGRAPHShell.InstalledModule propertiesRegistryModule;
        public AutoGRAPHShell.InstalledModule settingsLoggerModule;
        public AutoGRAPHShell.InstalledModule oleServerModule;
        public AutoGRAPHShell.InstalledModule processedAreaCalculationModule;
        public AutoGRAPHShell.InstalledModule informerModule;
        public AutoGRAPHShell.InstalledModule techControlModule;

        /// <summary>Name of the registry folder that holds the square and perimeter the shell works out for a geofence.</summary>
        public const string AreaPropsDirectory = "Hv[11]";

        /// <summary>The scheme's modules and those the shell added for them (selectors on their panels), each once.</summary>
        public IEnumerable<AutoGRAPHShell.InstalledModule> GetModulesIncludesAutoAdded()
        {
            var seen = new HashSet<AutoGRAPHShell.InstalledModule>();
            foreach (var module in installedModules.ToArray())
            {
                if (seen.Add(module))
                    yield return module;
                if (module.AutoLinkedModules == null)
                    continue;
                foreach (var autoAdded in module.AutoLinkedModules)
                    if (autoAdded != null && seen.Add(autoAdded))
                        yield return autoAdded;
            }
        }

        /// <summary>Puts a newly installed module in the slot of the shell's own modules it belongs to, if any.</summary>
        public void RegisterBuiltInModule(AutoGRAPHShell.InstalledModule module)
        {
            if (module?.Module == null || module.parentModule != null)
                return;
            if (module.Module is ITechControl)
                techControlModule = techControlModule ?? module;
            if (module.Module is IProcessedAreaCalculation)
                processedAreaCalculationModule = processedAreaCalculationModule ?? module;
            switch (module.Module.GetType().Name)
            {
                case "DeviceDataHandler": deviceDataHandlerModule = deviceDataHandlerModule ?? module; break;
                case "MainImageSelector": mainImageSelectorModule = mainImageSelectorModule ?? module; break;
                case "SerialNumberSelector": serialNumberSelectorModule = serialNumberSelectorModule ?? module; break;
                case "TimeZoneSelector": timeZoneSelectorModule = timeZoneSelectorModule ?? module; break;
                case "PropertiesRegistry": propertiesRegistryModule = propertiesRegistryModule ?? module; break;
                case "SettingsLogger": settingsLoggerModule = settingsLoggerModule ?? module; break;
                case "OLEServer": oleServerModule = oleServerModule ?? module; break;
                case "Informer": informerModule = informerModule ?? module; break;
            }
        }

        /// <summary>
        /// Writes registry properties of an element (or, for those marked inherited, of its group); true when the
        /// element's sources changed. The shell without windows keeps no properties registry.
        /// </summary>
        public virtual bool SetPropsGeneral(bool isTableProperties, ElementType element, Guid guid, ElementType setupMode,
            RegistryProperty[] newProperties, bool replaceTableToItem, DateTime dt)
        {
            return false;
        }

        /// <summary>Writes one registry property of an element.</summary>
        public bool SetProps(ElementType element, Guid guid, ElementType setupMode, RegistryProperty property, bool replaceTableToItem, DateTime dt)
        {
            return SetPropsGeneral(false, element, guid, setupMode, new[] { property }, replaceTableToItem, dt);
        }

        /// <summary>
        /// Writes the square (Item1) and perimeter (Item2) worked out for a geofence: read-only properties
        /// "Square" and "Perimeter" in the read-only folder Hv[11].
        /// </summary>
        public bool SetAreaProps(ElementType element, Guid guid, ElementType setupMode, Tuple<double, double> squarePerimeter, bool replaceTableToItem, DateTime dt)
        {
            return SetPropsGeneral(false, element, guid, setupMode, CreateAreaProps(squarePerimeter), replaceTableToItem, dt);
        }

        /// <summary>The folder Hv[11] with the read-only "Square" and "Perimeter" properties under it.</summary>
        public static RegistryProperty[] CreateAreaProps(Tuple<double, double> squarePerimeter)
        {
            var directory = RegistryProperty.CreateDirectory(AreaPropsDirectory);
            directory.IsReadOnly = true;
            return new[]
            {
                directory,
                new RegistryProperty("Square") { ID = Guid.NewGuid(), ParentID = directory.ID, type = PropType.Double, value = squarePerimeter.Item1, IsReadOnly = true },
                new RegistryProperty("Perimeter") { ID = Guid.NewGuid(), ParentID = directory.ID, type = PropType.Double, value = squarePerimeter.Item2, IsReadOnly = true },
            };
        }
    }
}
