// Plain stand-in for the maker's BINParser: what a data sort handler did with a device's file.
namespace BINParser
{
    public enum DSHFileOperation
    {
        Sort,
        FileSave,
        Delete
    }
}
