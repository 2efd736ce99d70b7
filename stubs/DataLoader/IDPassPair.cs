// Stand-in for the maker's DataLoader library: a device named by its number (and the password it is reached with).
namespace DataLoader
{
    public class IDPassPair
    {
        public int ID { get; set; }

        public string Password { get; set; }
    }
}
