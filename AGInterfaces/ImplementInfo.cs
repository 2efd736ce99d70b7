namespace AGInterfaces
{
    /// <summary>A processed area calculated for one implement: the files its map and its image were saved to.</summary>
    public class ImplementInfo
    {
        public string MapFileName { get; set; }

        public string ImgFileName { get; set; }

        /// <summary>The implement (or area) the area was worked with: its name, number, kind of element, main image and
        /// its index in the panel's image list, the processed area's geofence and outlines.</summary>
        public string Name { get; set; }
        public string Number { get; set; }
        public ElementType Type { get; set; }
        public MainImageProps ImageProps { get; set; }
        public int ImageIndex { get; set; } = -1;
        public System.Guid AreaId { get; set; }
        public Coordinates[][] trackPolygonsForArea;
    }
}
