using System;
using System.Collections.Generic;
using AGInterfaces;

namespace JallaDex.UI.Classes
{
    internal static class Utils
    {
        /// <summary>
        /// The first device of the node (the node, then the nodes under it) the statistics hold a position for: that
        /// position and the device's final values. False (Empty, null) when there is none.
        /// </summary>
        internal static bool SomeCoord(GroupOrElementInfo node, Dictionary<Guid, OnlineInfo> statistics, out Coordinates coord, out OnlineInfo info)
        {
            coord = Coordinates.Empty;
            info = null;
            if (node == null || statistics == null)
                return false;
            foreach (GroupOrElementInfo element in node.ToList())
            {
                if (statistics.TryGetValue(element.GUID, out info) && info != null && info.finalFields != null && info.finalFields.IsTrueCoords)
                {
                    coord = info.finalFields.Coords;
                    return true;
                }
            }
            info = null;
            return false;
        }
    }
}
