namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// The shell's built-in module that selects geofences (the UI module AutoGRAPHShell.UI.Modules.ElementSelector.GeoFenceSelector
    /// derives from it). A scheme binds it by type name to the module it serves (see ModuleBinding).
    /// </summary>
    public class GeoFenceSelector
    {
    }
}
