// Stand-in for the maker's DataLoader library: what the client asks of a photo request the program's
// server runs for a device.
namespace DataLoader
{
    public enum PhotoRequestType
    {
        GetState,
        Cancel,
        Remove,
        Free,
        DownloadFiles
    }
}
