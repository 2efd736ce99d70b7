namespace AutoGRAPHShell
{
    /// <summary>
    /// The modules' settings of a group as a KML file of the old schemes keeps them in a folder's or
    /// geofence's extended data; ElementSettingsStore adds the element's own.
    /// </summary>
    public class GroupSettingsStore
    {
        public CustomStoreModuleClass[] GrpComSettings { get; set; }

        public CustomSettingsStore[] GrpIndSettings { get; set; }
    }
}
