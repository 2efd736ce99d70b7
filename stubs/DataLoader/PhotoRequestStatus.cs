// Stand-in for the maker's DataLoader library: the state of a photo request the program's server
// runs for a device.
namespace DataLoader
{
    public enum PhotoRequestStatus
    {
        Waiting,
        WaitingForDevice,
        LoadingList,
        ListLoaded,
        LoadingPhotos,
        Downloading,
        PhotosLoaded,
        Success,
        Canceled,
        DeletedByTimeout,
        NoConnection,
        ServerMissing
    }
}
