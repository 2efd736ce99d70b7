using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// A route of a device: its caption (a stored multi-caption) and the geofences it passes.
    /// </summary>
    [Serializable]
    public class Route
    {
        public Guid RouteGuid { get; set; } = Guid.NewGuid();

        public Guid RouteReserveGuid { get; set; } = Guid.NewGuid();

        public AGInterfaces.StoreMultiCaption description;

        public List<Guid> GeoFences { get; set; } = new List<Guid>();

        /// <summary>The route's caption as shown in lists (read from the stored multi-caption).</summary>
        public string Name
        {
            get
            {
                var caption = new MultiCaption();
                caption.LoadMultiCaption(description);
                return caption.Caption;
            }
        }
    }
}
