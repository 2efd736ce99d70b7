// Plain stand-in for the maker's Tachograph library: the card's identification data.
namespace Tachograph
{
    public class TA_CardIdentification
    {
        public string CardApprovalNumber { get; set; }
    }
}
