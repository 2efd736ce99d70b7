// Stand-in for the maker's DataLoader library: the kinds of nodes of a user's file tree (folder, file).
namespace DataLoader
{
    public enum UserFileType
    {
        LocalRoot = 1,
        File = 3
    }
}
