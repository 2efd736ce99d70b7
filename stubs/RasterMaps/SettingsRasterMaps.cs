// Stand-in for the maker's RasterMaps library: how a raster map is drawn: the view's pixel offset and the level of
// detail (1.0: one picture pixel per screen pixel).
using System;
using System.Threading;
using GeoClasses;

namespace RasterMaps
{
    public class SettingsRasterMaps : ICloneable
    {
        /// <summary>The view's offset: a map pixel (x, y) at the level is drawn at (x + DeltaMouseX, y + DeltaMouseY).</summary>
        public int DeltaMouseX;
        public int DeltaMouseY;
        public double levelOfDetail = 1.0;
        public ManualResetEvent abortDrawEvent;
        public AbortDelegate ExternalAbortDelegate;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
