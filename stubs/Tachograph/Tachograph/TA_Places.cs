// Plain stand-in for the maker's Tachograph library: the places the card keeps.
namespace Tachograph
{
    public class TA_Places
    {
        public TA_Place[] Items { get; set; }
    }
}
