namespace AutoGRAPHShell
{
    /// <summary>An element (device, geofence, driver, ...) as a scheme stores it: a group store with the modules' settings for the element.</summary>
    public class ElementStore : GroupStore
    {
        public CustomStoreModuleClass[] ElmComSettings { get; set; }

        public CustomSettingsStore[] ElmIndSettings { get; set; }
    }
}
