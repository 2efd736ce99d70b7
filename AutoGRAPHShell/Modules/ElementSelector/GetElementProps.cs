using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// Reads the registry properties of an element (the shell's PropertiesRegistry.GetProps).
    /// </summary>
    public delegate void GetElementProps(ElementType element, Guid guid, bool inherited, RegistryProperty[] properties, DateTime dateTime = default(DateTime));
}
