using AutoGRAPHShell.UI.SchemesSynchronization;

namespace AutoGRAPHShell.ModulesAPI
{
    public static class StoreExtenders
    {
        /// <summary>A group store that is not an element store is a group (folder) of elements.</summary>
        public static bool IsGroup(this GroupStore store)
        {
            return !(store is ElementStore);
        }

        /// <summary>The KML object (shape) the element store holds (a synchronized element's or the one it was read with); null when it holds none.</summary>
        public static KML.KMLBaseObject GetKmlBaseObject(this ElementStore store)
        {
            return (store as ElementsStoreSync)?.kmlObject ?? store.KmlObject;
        }

        /// <summary>The style of the KML object the element store holds; null when it holds none.</summary>
        public static KML.KMLStyle GetKmlStyle(this ElementStore store)
        {
            return (store as ElementsStoreSync)?.kmlStyle ?? store.KmlStyle;
        }
    }
}
