/*
 * Keeps a working clone of a KML geometry and a new style built from the given one, alongside the
 * untouched originals.
 */
using KML;

internal class KmlStyleHolder
{
    internal KmlStyleHolder(int docnum, KMLGeoObject tempGeoObject, KMLStyle style)
    {
        this.Priority = docnum;
        Geometry = (KMLGeoObject)((KMLBaseObject)tempGeoObject).Clone();
        Appearance = new KMLStyle(style);
        Original = tempGeoObject;
        OriginalStyle = style;
    }

    // Variables

    internal LayerKind Container;

    /// <summary>
    /// Always overwritten by the constructor's docnum.
    /// </summary>
    internal int Priority = -1;
    internal KMLGeoObject Geometry;
    internal KMLStyle Appearance;
    internal KMLGeoObject Original;
    internal KMLStyle OriginalStyle;
}
