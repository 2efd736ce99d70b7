namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// The shell's built-in module that selects devices (the UI module AutoGRAPHShell.UI.Modules.ElementSelector.DeviceSelector
    /// derives from it). A scheme binds it by type name to the module it serves (see ModuleBinding).
    /// </summary>
    public class DeviceSelector
    {
    }
}
