using System;
using GeoClasses;
using InternetMaps;

// The tile layer's zoom step, which the view's zoom buttons and the mouse wheel call and no file holds, written as the
// raster and vector layers have theirs: one level a step, the place under the anchor (the car, else the view's centre)
// kept where it is (the offset too, from which the view's next paint places the content, as the raster layer sets it);
// the levels run from 1, as the layer counts them (at 0 its picture has no size and a drag moves nothing).
internal partial class MapTileLoader
{
    internal override bool IsCarInRange(double step, JallaDex.UI.CarInfoForMap car)
    {
        double x = ViewWidth >> 1;
        double y = ViewHeight >> 1;
        if (car != null && car.RouteData != null && MapService != null && CanRemoveIntermediate(car.RouteData.Coordinates))
        {
            PointDouble pt = new PointDouble();
            DrawIntermediatePoint(car.RouteData.Coordinates, pt, GetLayerData());
            if (pt.Latitude > 0.0 && pt.Longitude > 0.0 && pt.Latitude < ViewHeight && pt.Longitude < ViewWidth)
            {
                x = pt.Longitude;
                y = pt.Latitude;
            }
        }
        return IsWithinBounds(step, x, y, false);
    }

    internal override bool IsWithinBounds(double step, double x, double y, bool useZoomLevel)
    {
        if (MapService == null)
            return false;
        if (useZoomLevel)
            step *= ZoomLevel;
        int level = contentScale + Math.Sign(step);
        if (level < 1 || level > 19 || level == contentScale)
            return false;
        PointDouble place = new PointDouble();
        DrawRoutePoint(x, y, place, GetLayerData());
        contentScale = level;
        PointDouble pixel = new PointDouble();
        DrawPoint(place.Latitude, place.Longitude, pixel, GetLayerData());
        offsetX = contentLeft += (int)Math.Round(x - pixel.Longitude);
        offsetY = contentTop += (int)Math.Round(y - pixel.Latitude);
        return true;
    }
}
