// Plain stand-in for the maker's Tachograph library: the kind of tachograph card (driver, workshop, control, company).
namespace Tachograph
{
    public enum TA_CardType
    {
        Unknown = 0,
        Driver = 1,
        Workshop = 2,
        Control = 3,
        Company = 4
    }
}
