// Stand-in for the maker's Maler library (vector maps): the tolerances that tie a track's points to the map's roads.
namespace Maler
{
    public class SettingsMapMatching
    {
        public readonly double AcceptableAccuracy;
        public readonly double NearestTrackPoints;
        public readonly double NearestMapPointsObject;
        public readonly double NearestMapPointsTrajectory;

        public SettingsMapMatching(double acceptableAccuracy, double nearestTrackPoints, double nearestMapPointsObject, double nearestMapPointsTrajectory)
        {
            AcceptableAccuracy = acceptableAccuracy;
            NearestTrackPoints = nearestTrackPoints;
            NearestMapPointsObject = nearestMapPointsObject;
            NearestMapPointsTrajectory = nearestMapPointsTrajectory;
        }
    }
}
