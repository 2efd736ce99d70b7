// Plain stand-in for the maker's ServerProtocol: the kinds of servers of the program.
namespace ServerProtocol.Structure
{
    public enum ServerType
    {
        Unknown,
        Version3,
        Version4,
        Version5,
        Smb,
        /// <summary>The names the module asks the kinds under (servers with users are the version 4 and 5 ones).</summary>
        Server3 = Version3,
        DeviceListener = Version4,
        QueueService = Version5,
        /// <summary>The names the module's server form gives the kinds.</summary>
        Udp3 = Version3,
        Udp4 = Version4,
        ZeroPort = Version5
    }
}
