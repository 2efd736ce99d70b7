// Plain stand-in for the maker's ServerProtocol: how a device file on the server compares with the copy on this computer.
namespace ServerProtocol.Structure
{
    public enum FileSizeStatus
    {
        NotLoaded,
        Partial,
        Loaded,
        Larger,
        // the names the module's explorer gives the states: none here, same, differing (larger), smaller
        Default = NotLoaded,
        Off = NotLoaded,
        Same = Loaded,
        Write = Larger,
        Smallest = Partial
    }
}
