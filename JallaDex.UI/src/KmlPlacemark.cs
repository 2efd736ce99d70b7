/*
 * Wraps a KML geo object together with its own copy of a style, gives the wrapped object a fresh
 * ID, and points its StyleID at that style. The wrapper can also reduce the object to one centre
 * point and hand out further clones that share the same style. The file also defines text labels
 * placed at a location, and named groups of labels that can be switched on or off.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

using GeoClasses;
using AGInterfaces;
using JallaDex;
using JallaDex.UI.Classes;
using KML;


internal class KmlPlacemark
{
    //внутренний класс параметров однопроходного доступа к KML-объекту
    internal KMLGeoObject geoObject;

    internal KMLStyle style;

    internal KmlPlacemark(KMLGeoObject singleObjectKML, KMLStyle kmlStyle)
    {
        // Works on a clone carrying a new Guid, so the placemark's ID never matches the source
        // object's ID.
        geoObject = (KMLGeoObject)((KMLBaseObject)singleObjectKML).Clone();
        ((KMLBaseObject)geoObject).ID = Guid.NewGuid();
        style = new KMLStyle(kmlStyle);
        // Links the clone to the style copy held here rather than to the passed-in style.
        geoObject.StyleID = style.ID;
    }

    /// <summary>
    /// Извлечь точку
    /// ДЛя объектов точек, мультиточек, линий и полигонов считается средняя точка всех координат
    /// </summary>
    internal KMLSinglePoint GetCentroid()
    {
        if (geoObject is KMLPoint mapCoordinat)
        {
            return new KMLSinglePoint(mapCoordinat.Lat, mapCoordinat.Lng, 0);
        }


        // Averages all point coordinates, so points (10,20) and (30,40) give lat 20 and lng 30;
        // the Count > 0 check keeps the division from being by zero.
        if (geoObject is KMLMultipointObject multi && multi?.Points !=null && multi.Points.Count > 0 )
        {
            double sumLng = 0;
            double sumLat = 0;

            int i = 0;
            while (i< multi.Points.Count)
            {
                var point = multi.Points[i];
                sumLng += point.Lng;
                sumLat += point.Lat;
                i++;

            }
            return new KMLSinglePoint(sumLat / multi.Points.Count, sumLng / multi.Points.Count, 0);
        }


        // Returned for any other object type or for an empty point list, so callers must handle
        // null.
        return null;
    }

    /// <summary>
    /// Each call yields a distinct ID, but all copies share this placemark's single style ID.
    /// </summary>
    internal KMLGeoObject CloneWithNewId()
    {
        KMLGeoObject newKmlObject = (KMLGeoObject)((KMLBaseObject)geoObject).Clone();
        ((KMLBaseObject)newKmlObject).ID = Guid.NewGuid() ;
        newKmlObject.StyleID = style.ID;
        return newKmlObject;
    }

}

internal class MapPointLabel
{
    private string label;

    internal string description;

    internal PointDouble location;

    public MapPointLabel()
    {
    }

    internal MapPointLabel(string name, string labelDescription, PointDouble labelLocation)
    {
        Label = name;
        description = labelDescription;
        location = labelLocation;
    }

    internal string Label
    {
        get { return label; }
        set { label = value; }
    }

    public override string ToString()
    {
        return Label;
    }
}

internal class LabelGroup
{
    internal bool isEnabled;
    internal MapPointLabel[] labels;
    /// <summary>
    /// Defaults to an empty string rather than null, while labels stays null until assigned.
    /// </summary>
    internal string groupName = String.Empty;
}
