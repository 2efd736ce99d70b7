using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// A user-defined type of geofences (or routes, or implements): its number, its image and its caption, kept
    /// as a multi-language caption store.
    /// </summary>
    [Serializable]
    public class GFTypeDescription
    {
        public int id { get; set; }

        public StoreMultiCaption description { get; set; }

        /// <summary>The key of the type's image (the types sheet's image combo).</summary>
        public string type { get; set; }
    }
}
