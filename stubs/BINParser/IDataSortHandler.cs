// Plain stand-in for the maker's BINParser: receives records sorted while a file is read.
namespace BINParser
{
    public interface IDataSortHandler
    {
    }
}
