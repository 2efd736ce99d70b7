using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// The elements whose settings changed while a scheme was loaded (the scheme must be saved again):
    /// all of them, and apart the devices and the geofences among them.
    /// </summary>
    public class ChangedElementsContainer : HashSet<Guid>
    {
        /// <summary>Changed devices.</summary>
        public HashSet<Guid> ChangedDevices { get; } = new HashSet<Guid>();

        /// <summary>Changed geofences.</summary>
        public HashSet<Guid> ChangedGeoFences { get; } = new HashSet<Guid>();
    }
}
