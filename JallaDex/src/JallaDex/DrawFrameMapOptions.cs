/*
 * Bundles the inputs for drawing one map frame: map type and object, cache path, setup objects,
 * search and load flags, and extra maps. It also holds three drawing defaults: POI enabled, a
 * black background, and 255.
 */
using AGInterfaces;
using JallaDex;
using System.Drawing;

namespace JallaDex
{
    public class DrawFrameMapOptions
    {
        public AGMapType agMapType;
        public object objectMap;
        public string cachePath;



        public object trackSetup;
        public object carsSetup;
        public object chpSetup;


        public bool IsFindMap;
        public bool IsLoadMap;


        public object[] arrayExternalVectorMap;
        public object[] objectAdditionalMaps;

        /// <summary>
        /// Признак вывода POI на карту
        /// </summary>
        public bool enabledMapPoi = true;

        public Color backgroundMapColor = Color.Black;
        public int aExternalVectorMap = 255;
    }
}
