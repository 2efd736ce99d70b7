// Stand-in for the maker's DataLoader library: the last position the program's server holds for a device (when it
// came, UTC; DateTime.MinValue: none).
namespace DataLoader
{
    public class ResponseLastPosition : IDPassPair
    {
        public System.DateTime DT { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
