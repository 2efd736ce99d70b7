// Plain stand-in for the maker's Tachograph library: the driver's licence as the card keeps it.
namespace Tachograph
{
    public class TA_DrivingLicense
    {
        public string IssuedNation { get; set; }

        public string Number { get; set; }
    }
}
