// Stand-in for the maker's RasterMaps library: the zoom steps of a raster map (100 shows one picture pixel per screen
// pixel).
namespace RasterMaps
{
    public static class RasterMapsInfo
    {
        public static double[] arrayZoomRasterMaps = { 12.5, 25, 50, 100, 200, 400, 800, 1600 };
    }
}
