// Stand-in for the maker's DataLoader library: the kinds of nodes of a user's file tree as numbers: the root of the
// common files, the root of the user's own files, a file.
namespace DataLoader
{
    public static class UserLocationType
    {
        public const int CommonFile = 0;
        public const int UserFile = 2;
        public const int File = (int)UserFileType.File;
    }
}
