using System;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    /// <summary>
    /// The shell hands its registry provider as the non-UI contract; in the windows program that provider is
    /// the UI one, which opens the editors.
    /// </summary>
    internal static class PropertiesRegistryProviderUiExtenders
    {
        public static bool ShowGroupPropertyEditor(this AGInterfaces.ModuleProviders.IPropertiesRegistryProvider provider, ElementType element, Guid guid,
            RegistryProperty property, bool applyChanges, bool savable)
        {
            return ((AGInterfaces.UI.ModuleProviders.IPropertiesRegistryProvider)provider).ShowGroupPropertyEditor(element, guid, property, applyChanges, savable);
        }
    }
}
