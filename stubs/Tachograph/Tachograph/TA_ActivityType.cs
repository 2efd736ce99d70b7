// Plain stand-in for the maker's Tachograph library: a driver's activity as a tachograph records it (the codes of the
// driver card's activity records: break/rest, availability, work, driving).
namespace Tachograph
{
    public enum TA_ActivityType
    {
        Rest = 0,
        Available = 1,
        Avail = Available,
        Work = 2,
        Driving = 3
    }
}
