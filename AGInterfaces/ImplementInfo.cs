namespace AGInterfaces
{
    /// <summary>A processed area calculated for one implement: the files its map and its image were saved to.</summary>
    public class ImplementInfo
    {
        public string MapFileName { get; set; }

        public string ImgFileName { get; set; }
    }
}
