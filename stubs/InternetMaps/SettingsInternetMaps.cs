// Stand-in for the maker's InternetMaps library: how a map picture is drawn: map kind, level (zoom), the view's
// pixel offset in the world picture, reload and tile modes.
using System;
using GeoClasses;

namespace InternetMaps
{
    public class SettingsInternetMaps : ICloneable
    {
        public InternetMapType MapType;
        public int Level;
        /// <summary>The view's offset: a world pixel (x, y) is drawn at (x + DeltaMouseX, y + DeltaMouseY).</summary>
        public int DeltaMouseX;
        public int DeltaMouseY;
        public bool Reload;
        public bool RewriteTile;
        public ModeLoadTile modeLoadTile;
        /// <summary>The labels' language (tiles from the folder are drawn as they are).</summary>
        public MapLanguage mapLanguage;
        /// <summary>Tiles the caller already holds; drawn instead of reading them again.</summary>
        public MapBlocks[] externalArrayMapBlocks;
        public AbortDelegate ExternalAbortDelegate;
        /// <summary>Set to stop a download in progress.</summary>
        public System.Threading.ManualResetEvent abortDrawEvent;
        public GetHttpWebRequestDelegate ExternalGetHttpWebRequestDelegate;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
