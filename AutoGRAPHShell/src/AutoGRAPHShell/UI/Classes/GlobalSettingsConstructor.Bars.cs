using System;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell.UI.Classes
{
    public partial class GlobalSettingsConstructor
    {
        /// <summary>A module's bar items changed: its bar is taken down and made again from the module's new items.</summary>
        private void CreateBarItems_BarItemsChanged(object sender, EventArgs e)
        {
            var iModule = AppState.AppSettings.installedModules.OfType<InstalledModule>().FirstOrDefault(m => ReferenceEquals(m.Module, sender));
            if (iModule == null)
                return;
            if (sender is AGInterfaces.UI.IBarItems barItems)
                barItems.BarItemsChanged -= CreateBarItems_BarItemsChanged;
            if (iModule.ShellBar != null)
            {
                AppState.MainWindow.barManager.Bars.Remove(iModule.ShellBar);
                iModule.ShellBar = null;
            }
            var exceptions = new System.Collections.Generic.Dictionary<AutoGRAPHShell.InstalledModule, string>();
            CreateBarItems(iModule, ref exceptions, null);
            foreach (var exception in exceptions)
                HandleException(exception.Key.Caption + ": " + exception.Value);
        }

        /// <summary>
        /// The loading steps changed registry properties of elements (device and geofence properties moved to
        /// their groups): the modules are told the properties changed.
        /// </summary>
        private void AfterDynamicPropertiesChanged(GlobalSettings settings, ChangedElementsContainer changedElementsContainer)
        {
            if (changedElementsContainer == null)
                return;
            var provider = settings.propertiesRegistryModule?.ShellProvider?.PropertiesRegistry as AutoGRAPHShell.Classes.ModuleProviders.PropertiesRegistryProvider;
            if (provider == null)
                return;
            if (changedElementsContainer.ChangedDevices.Count > 0 || changedElementsContainer.Count > 0)
                provider.FireSetProps(ElementType.Device);
            if (changedElementsContainer.ChangedGeoFences.Count > 0 || changedElementsContainer.Count > 0)
                provider.FireSetProps(ElementType.GeoFence);
        }
    }
}
