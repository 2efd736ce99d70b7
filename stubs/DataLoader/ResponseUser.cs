// Stand-in for the maker's DataLoader library: a user of the program's server as the server describes it.
namespace DataLoader
{
    public partial class ResponseUser
    {
        public string Login { get; set; }

        public UserRights Rights { get; set; }

        /// <summary>Serial numbers of the user's devices.</summary>
        public int[] Serials { get; set; } = new int[0];
    }
}
