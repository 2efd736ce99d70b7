using AGInterfaces;
using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell
{
    public partial class ElementNode
    {
        /// <summary>
        /// Copy of the scheme's node of the element type that has the guid of source (source itself when the
        /// scheme holds none), to be changed and written back with SetElementNodes.
        /// </summary>
        public ElementNode(GroupOrElementInfo source, ElementType elementType, GlobalSettings settings)
            : this(FindNode(source, elementType, settings))
        {
        }

        private static ElementNode FindNode(GroupOrElementInfo source, ElementType elementType, GlobalSettings settings)
        {
            var elements = settings?.GetElements(elementType, false);
            if (elements != null && elements.ElementGuids.TryGetValue(source.GUID, out GroupOrElementInfo info) && info is ElementNode schemeNode)
                return schemeNode;
            if (source is ElementNode node)
                return node;
            return new ElementNode(source.Name) { GUID = source.GUID, Type = source.Type, Parent = source.Parent, Children = source.Children };
        }

        /// <summary>Takes the geofence shapes of source and its style of the mode as this node's.</summary>
        public void CopyAgGeoFenceWithStyle(ElementNode source, GlobalSettings settings, ElementType setupMode)
        {
            geoCache = source.geoCache;
            SetKMLStyle(source.GetKMLStyle(settings, setupMode), settings, setupMode);
        }
    }
}
