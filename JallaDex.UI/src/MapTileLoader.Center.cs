using GeoClasses;
using InternetMaps;

// The tile layer's moves to a place, which the panel calls (to show the trip it is handed, the chosen vehicle) and no file
// held, written as the raster layer has them: the place is put in the middle of the view at the current level.
internal partial class MapTileLoader
{
    internal override bool CanMoveTo(double lat, double lng)
    {
        if (!CanRemovePoint(lat, lng))
            return false;
        // the place's pixel with no offset (on the whole map at the level) gives the offset that puts it in the middle
        PointDouble screen = new PointDouble();
        MapService.GeoToScreen(lat, lng, screen, new SettingsInternetMaps { DeltaMouseX = 0, DeltaMouseY = 0, Level = contentScale, MapType = mapType });
        offsetX = contentLeft = (int)(ViewWidth / 2.0 - screen.Longitude);
        offsetY = contentTop = (int)(ViewHeight / 2.0 - screen.Latitude);
        return true;
    }

    internal override bool CanMoveToPoint(IntermediateCoordinates coors) => CanMoveTo(coors.Latitude, coors.Longitude);
}
