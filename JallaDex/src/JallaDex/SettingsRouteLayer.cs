/*
 * Carries one route layer setting: the geofence width, a float that defaults to zero.
 */
namespace JallaDex
{
    public class SettingsRouteLayer
    {
        private float _widthRouteGeoFence;


        public float widthRouteGeoFence
        {
            get { return _widthRouteGeoFence; }
            set { _widthRouteGeoFence = value; }
        }



    }
}
