namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public partial class ElementsStoreSync
    {
        /// <summary>The element's KML object (shape) as its element file holds it; null for none.</summary>
        internal KML.KMLBaseObject kmlObject;

        /// <summary>The style the element's KML object is drawn with; null for none.</summary>
        internal KML.KMLStyle kmlStyle;
    }
}
