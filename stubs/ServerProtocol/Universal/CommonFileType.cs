// Plain stand-in for the maker's ServerProtocol: the kinds of a device's files the program's server keeps.
namespace ServerProtocol.Universal
{
    public enum CommonFileType
    {
        BaseBin,
        Base,
        TachoDDD,
        Image,
        Log,
        /// <summary>The names the module asks the tacho and log files under.</summary>
        Tacho = TachoDDD,
        TachoData = TachoDDD,
        LogFile = Log
    }
}
