using System;

namespace AGInterfaces.ModuleProviders
{
    /// <summary>
    /// Registry of the properties of elements. GetProps fills the value of each property given
    /// (inherited from the groups when inherited is set) as it was at dateTime; SetProps stores
    /// them.
    /// </summary>
    public interface IPropertiesRegistryProvider : IModuleProvider
    {
        void GetProps(ElementType element, Guid guid, bool inherited, RegistryProperty property, DateTime dateTime = default(DateTime));
        void GetProps(ElementType element, Guid guid, bool inherited, RegistryProperty[] properties, DateTime dateTime = default(DateTime));
        void SetProps(ElementType element, Guid guid, RegistryProperty property);
        void SetProps(ElementType element, Guid guid, RegistryProperty property, bool savable);
        void SetProps(ElementType element, Guid guid, RegistryProperty property, bool savable, DateTime dateTime);

        /// <summary>Reads the properties with their value tables (a PropertyTable as value where one is kept).</summary>
        void GetPropsTable(ElementType element, Guid guid, bool inherited, RegistryProperty[] properties, bool withTables);
        void GetPropsTable(ElementType element, Guid guid, bool inherited, RegistryProperty property, bool withTables);

        /// <summary>Writes the properties, value tables included.</summary>
        void SetPropsTable(ElementType element, Guid guid, RegistryProperty[] properties);
        void SetPropsTable(ElementType element, Guid guid, RegistryProperty property);

        /// <summary>Name and type of each property the element has.</summary>
        System.Collections.Generic.Dictionary<string, PropType> GetPropTypes(ElementType element, Guid guid, bool inherited);
        void SetProps(ElementType element, Guid guid, RegistryProperty[] properties, bool savable, DateTime dateTime = default(DateTime));

        /// <summary>Several elements' properties at once, by element GUID.</summary>
        void SetProps(ElementType element, System.Collections.Generic.Dictionary<Guid, RegistryProperty[]> properties, bool savable, DateTime dateTime = default(DateTime));

        void SetPropsTable(ElementType element, System.Collections.Generic.Dictionary<Guid, RegistryProperty[]> properties);
    }
}
