// Stand-in for the maker's InternetMaps library: one 256-pixel tile of an internet map (Web Mercator).
using System;
using System.Drawing;

namespace InternetMaps
{
    public class MapBlocks : ICloneable
    {
        public InternetMapType MapType;
        public int Level;
        /// <summary>The tile's column and row at its level.</summary>
        public int X;
        public int Y;
        /// <summary>Where the tile is drawn on the picture.</summary>
        public Point ScreenPosition;
        /// <summary>The tile's picture; null when there is none.</summary>
        public Bitmap Image;
        /// <summary>No picture could be had for the tile (none in the tile folder).</summary>
        public bool tileNotLoaded;
        /// <summary>Squared distance of the tile from the picture's centre, in pixels: nearer tiles are loaded first.</summary>
        public int centrDist;
        /// <summary>Why the tile could not be had; null when it was.</summary>
        public string tileErrorMessage;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
