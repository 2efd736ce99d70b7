// Stand-in for the maker's DataLoader library: the user whose folder a file asked of the program's server lies in.
namespace DataLoader
{
    public partial class GetFileItem
    {
        /// <summary>Login of the user the file belongs to.</summary>
        public string User { get; set; }
    }
}
