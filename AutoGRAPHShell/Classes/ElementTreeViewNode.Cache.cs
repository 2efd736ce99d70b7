using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.UI
{
    public partial class ElementTreeViewNode
    {
        /// <summary>Takes the cached information the scheme keeps for the element (a geofence's shapes).</summary>
        public void setCachedInformation()
        {
            AutoGRAPHShell.Classes.Elements elements = global::AppState.AppSettings?.GetElements(global::AppState.CurrentElementType, true);
            if (elements != null && elements.ElementGuids.TryGetValue(ID, out GroupOrElementInfo info) && info is ElementNode element)
                GeoCache = element.geoCache;
        }
    }
}
