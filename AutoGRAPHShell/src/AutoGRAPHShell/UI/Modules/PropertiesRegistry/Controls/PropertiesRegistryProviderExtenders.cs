using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AGInterfaces.ModuleProviders;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    /// <summary>
    /// The registry writes the group editing panel makes for several elements at once (properties by element
    /// GUID), done through the provider's writes of one element.
    /// </summary>
    internal static class PropertiesRegistryProviderExtenders
    {
        public static void SetProps(this IPropertiesRegistryProvider provider, ElementType element, Dictionary<Guid, RegistryProperty[]> properties, bool savable)
        {
            foreach (var item in properties)
                provider.SetProps(element, item.Key, item.Value, savable);
        }

        public static void SetPropsTable(this IPropertiesRegistryProvider provider, ElementType element, Dictionary<Guid, RegistryProperty[]> properties)
        {
            foreach (var item in properties)
                provider.SetPropsTable(element, item.Key, item.Value);
        }

        /// <summary>Puts each element's properties into a directory of that name (written with them).</summary>
        public static void MovePropsToDirectory(this IPropertiesRegistryProvider provider, ElementType element, bool savable, Dictionary<Guid, RegistryProperty[]> properties, string directory)
        {
            foreach (var item in properties)
                provider.SetProps(element, item.Key, InDirectory(item.Value, directory), savable);
        }

        public static void MovePropsTableToDirectory(this IPropertiesRegistryProvider provider, ElementType element, bool savable, Dictionary<Guid, RegistryProperty[]> properties, string directory)
        {
            foreach (var item in properties)
                provider.SetPropsTable(element, item.Key, InDirectory(item.Value, directory));
        }

        private static RegistryProperty[] InDirectory(RegistryProperty[] properties, string directory)
        {
            var folder = RegistryProperty.CreateDirectory(directory);
            foreach (var property in properties)
                property.ParentID = folder.ID;
            return new[] { folder }.Concat(properties).ToArray();
        }
    }
}
