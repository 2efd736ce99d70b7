// Stand-in for the maker's DataLoader library: a file of a user's folder on the program's server that a request names.
namespace DataLoader
{
    public partial class RequestDeleteFile
    {
        public RequestDeleteFile(string fileName)
        {
            FileName = fileName;
        }

        /// <summary>Path of the file in the user's folder.</summary>
        public string FileName { get; set; }

        /// <summary>Login of the user whose folder it is.</summary>
        public string User { get; set; }
    }
}
