/*
 * Holds a module control together with its settings value as one mutable pair.
 */
using AGInterfaces.UI;

sealed class ModuleSettingsPair
{
    public ModuleControl Control;

    public AGInterfaces.SettingsType Settings;

    public ModuleSettingsPair(ModuleControl moduleControl, AGInterfaces.SettingsType settingsType)
    {
        this.Control = moduleControl;
        this.Settings = settingsType;
    }
}
