/*
 * Pairs a KML geometry object with the document number passed in.
 */
using KML;

internal class KmlObjectEntry
{
    internal KmlObjectEntry(KMLGeoObject tempgeo, int docnum)
    {
        Geometry = tempgeo;
        Index = docnum;
    }
    internal KMLGeoObject Geometry;
    internal int Index;
}
