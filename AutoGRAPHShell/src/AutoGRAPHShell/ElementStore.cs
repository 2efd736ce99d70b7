namespace AutoGRAPHShell
{
    /// <summary>An element (device, geofence, driver, ...) as a scheme stores it: a group store with the modules' settings for the element.</summary>
    public class ElementStore : GroupStore
    {
        public ElementStore()
        {
        }

        /// <summary>An element of a scheme in the old format, read from the KML object it was kept as.</summary>
        public ElementStore(KML.KMLBaseObject kmlObject, KML.KMLStyle kmlStyle)
        {
            KmlObject = kmlObject;
            KmlStyle = kmlStyle;
        }

        /// <summary>The KML object (a geofence's shape) the element's file is written with or was read from (an old-format element's until TransferKml takes its shapes).</summary>
        [Polenter.Serialization.ExcludeFromSerialization]
        public KML.KMLBaseObject KmlObject { get; set; }

        [Polenter.Serialization.ExcludeFromSerialization]
        public KML.KMLStyle KmlStyle { get; set; }

        /// <summary>The shapes of a geofence element.</summary>
        public AutoGRAPHShell.Classes.GeoFence GeoFence { get; set; }

        /// <summary>Takes the shapes of the KML object the element was read from and lets go of the object.</summary>
        public void TransferKml()
        {
            if (KmlObject != null)
                GeoFence = new AutoGRAPHShell.Classes.GeoCache(KmlObject).GeoFence;
            KmlObject = null;
            KmlStyle = null;
        }

        public CustomStoreModuleClass[] ElmComSettings { get; set; }

        public CustomSettingsStore[] ElmIndSettings { get; set; }
    }
}
