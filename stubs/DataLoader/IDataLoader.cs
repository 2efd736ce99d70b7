// Stand-in for the maker's DataLoader library: the client of the program's data server as the code sees it.
namespace DataLoader
{
    public interface IDataLoader
    {
    }
}
