/// <summary>
/// Plain holder of latitude and longitude bounds plus a validity flag.
/// </summary>
internal class BoundingBox
{
    internal bool IsValid;
    internal double MinLatitude;
    internal double MinLongitude;
    internal double MaxLatitude;
    internal double MaxLongitude;
}
