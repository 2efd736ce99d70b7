namespace AGInterfaces
{
    /// <summary>The files a processed area was saved to: its map (binding) file and its image.</summary>
    public class AreaPolygonSaveResult
    {
        public AreaPolygonSaveResult(string mapFileName, string imgFileName)
        {
            MapFileName = mapFileName;
            ImgFileName = imgFileName;
        }

        public string MapFileName { get; }

        public string ImgFileName { get; }
    }
}
