// Stand-in for the maker's DataLoader library: told when a file transfer has something to report.
namespace DataLoader
{
    public delegate void FileGetPutDelegate();
}
