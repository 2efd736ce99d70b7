namespace AGInterfaces
{
    /// <summary>
    /// How the arrays of a device were calculated.
    /// </summary>
    public class ComputeInfo
    {
        public InitInfo initInfo;
        /// <summary>The images the cursor is drawn with.</summary>
        public ImagingSettings cursorImaging;
        public AddressDisplayPriority addrDisplayPriority;
        public bool addDistanceToAddress;
        /// <summary>Folder the maps and images of the processed areas are kept in.</summary>
        public string areaFolder;
        /// <summary>The processed areas are calculated by area (per implement) rather than per trip.</summary>
        public bool areaMode;
        /// <summary>The geofences the trips were checked against (checked: shown), and the property tables shown for them.</summary>
        public System.Collections.Generic.Dictionary<GroupOrElementInfo, bool> geoFenceInfo;
        public System.Collections.Generic.Dictionary<PropertyTable, bool> visibleGFTables;
    }
}
