/*
 * Pairs a KML geometry object with a style, and holds point-editing state with a copy constructor.
 */
using System;
using KML;

namespace JallaDex.UI
  {
 public class KMLGeoObjectKMLStyle
  {

 internal KMLGeoObject GeoObject;

 internal KMLStyle Style;

 internal KMLGeoObjectKMLStyle(KMLGeoObject geoObject,KMLStyle style)
            {
 GeoObject=geoObject;
 Style=style;
            }
  }
}

 internal class GeoPointState
  {
 internal AGInterfaces.UI.ImageProperties[] Images;

 internal Guid[] Keys;

 internal Guid Key;

 internal KMLSinglePoint FirstPoint;

 internal KMLSinglePoint ThirdPoint;

 internal KMLSinglePoint SecondPoint;

 internal GeoPointState() {}

 /// <summary>
 /// The copy is shallow: Images and Keys arrays are shared with source, not cloned.
 /// </summary>
 internal GeoPointState(GeoPointState source)
            {
 Images=source.Images;
 FirstPoint=source.FirstPoint;
 Key=source.Key;
 Keys=source.Keys;
 SecondPoint=source.SecondPoint;
 ThirdPoint=source.ThirdPoint;
            }
 }
