/*
 * Declares the shell-facing geofence selector, which reads and sets the current group or geofence,
 * lists what is selected, and gives view properties for one node or for its children.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable 1591

namespace AGInterfaces.UI
{
    [Obfuscation(Exclude = true)]
    public interface IGeoFenceSelector : IAutoGRAPHModule, AGInterfaces.IGeoFenceSelector
    {
        Guid GetCurrentGroupOrGeoFence(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// The alphabetic flag chooses alphabetical order over the tree's order, as the summary on
        /// GetSelectedGroupsOrGeoFences below states.
        /// </summary>
        IEnumerable<Guid> GetSelectedGeoFences(IAutoGRAPHShell shellProvider, bool alphabetic);

        bool SetCurrentGroupOrGeoFence(IAutoGRAPHShell shellProvider, Guid guid);

        ViewProperties GetGroupOrGeoFenceProps(IAutoGRAPHShell shellProvider, Guid guid);

        /// <summary>
        /// Gives properties keyed by each child's guid, whereas GetGroupOrGeoFenceProps gives them
        /// for the single guid passed.
        /// </summary>
        Dictionary<Guid, ViewProperties> GetGroupChildrenProps(IAutoGRAPHShell shellProvider, Guid guid);

        /// <summary>The selected groups and geofences (alphabetic or in the tree's order).</summary>
        IEnumerable<Guid> GetSelectedGroupsOrGeoFences(IAutoGRAPHShell shellProvider, bool alphabetic);
    }
}
