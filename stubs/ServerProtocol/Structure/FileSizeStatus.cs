// Plain stand-in for the maker's ServerProtocol: how a device file on the server compares with the copy on this computer.
namespace ServerProtocol.Structure
{
    public enum FileSizeStatus
    {
        NotLoaded,
        Partial,
        Loaded,
        Larger
    }
}
