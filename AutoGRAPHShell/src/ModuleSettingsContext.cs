/*
 * Pairs a module control with its settings type in one mutable holder.
 */
using AGInterfaces;
using AGInterfaces.UI;

internal sealed class ModuleSettingsContext
{
    public ModuleControl Module;
    public SettingsType Settings;

    public ModuleSettingsContext(ModuleControl module, SettingsType settings)
    {
        Module = module;
        Settings = settings;
    }
}
