// Plain stand-in for the maker's ServerProtocol: how device files are asked of the program's server (all of the period, quickly by size only, the data files, ...).
namespace ServerProtocol
{
    public enum RequestType
    {
        Unknown,
        Files,
        FilesFast,
        BinFiles,
        Download
    }
}
