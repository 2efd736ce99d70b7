// Stand-in for the maker's DataLoader library: reports how much of a file has come; false stops the transfer.
namespace DataLoader
{
    public delegate bool FileProgressDelegate(string fileName, int transferred, int total, int fileIndex, object state);
}
