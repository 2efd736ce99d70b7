// Plain stand-in for the maker's ServerProtocol: the kinds of device files a loading request asks of the program's server.
namespace ServerProtocol
{
    public enum RequestFileType
    {
        BinFiles,
        RouteFiles,
        LastFiles,
        Log,
        Tacho,
        Config,
        Error,
        FtBinary,
        LibraryFile,
        Radial,
        TemporaryLogMessageFile,
        TemporaryLogRouteFile,
        Valid
    }
}
