// Plain stand-in for the maker's ServerProtocol: a client session with the program's server, as the
// shell sees it (sign in, then load schemes). The server itself is not rebuilt (see StandInServer).
using Socks;

namespace ServerProtocol.Universal
{
    public interface IDataLoader : IProxyable
    {
        /// <summary>Host name or address of the server.</summary>
        string Host { get; }

        /// <summary>The login the session signs in with.</summary>
        string Username { get; }

        /// <summary>Signs in on the server with the session's credentials.</summary>
        ServerErrorCode Authorization();

        /// <summary>The access to the schemes the server keeps for the user.</summary>
        ISchemeLoader GetSchemeLoader();

        /// <summary>The users, groups and rights the server keeps.</summary>
        IUserManager GetUserManager();

        /// <summary>The user's devices (the signed-in user's when null), in batches as the server sends them.</summary>
        System.Collections.Generic.IEnumerable<Structure.Device[]> GetDevices(string userName);

        /// <summary>The devices' files the server keeps.</summary>
        IFileManager GetFileManager();

        /// <summary>A request for each device's files of the days from start to end.</summary>
        System.Collections.Generic.IEnumerable<Requests.FilesRequestForPeriod> GetFilesRequestsForPeriods(System.Collections.Generic.IEnumerable<Structure.Device> devices, System.DateTime start, System.DateTime end);

        /// <summary>The devices' files the requests ask for (period or file requests), one array a device.</summary>
        System.Collections.Generic.IEnumerable<Structure.BinaryFile[]> GetFiles(RequestType type, RequestFileType fileType, System.Collections.Generic.IEnumerable<Requests.IDeviceRequest> requests, System.Threading.ManualResetEventSlim resetEvent);

        /// <summary>Whether the server keeps the devices' photos.</summary>
        bool SupportPhotoLoading { get; }

        /// <summary>The devices' photos the server keeps.</summary>
        IPhotoLoader GetPhotoLoader();

        /// <summary>Switches the device's route on or off.</summary>
        RouteStatusResult SetRouteStatus(int serialNumber, int status, string devicePassword);

        /// <summary>Asks the device to take a photo with the camera.</summary>
        void PhotoMake(int serialNumber, int cameraNumber, int cameraType);
    }
}
