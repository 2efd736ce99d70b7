namespace AutoGRAPHShell
{
    /// <summary>The modules' settings of an element (a geofence) as a KML file of the old schemes keeps them: its group's and its own.</summary>
    public class ElementSettingsStore : GroupSettingsStore
    {
        public CustomStoreModuleClass[] ElmComSettings { get; set; }

        public CustomSettingsStore[] ElmIndSettings { get; set; }
    }
}
