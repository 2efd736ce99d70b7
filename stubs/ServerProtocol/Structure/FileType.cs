// Plain stand-in for the maker's ServerProtocol: the kinds of a device's files, by their extension.
namespace ServerProtocol.Structure
{
    public enum FileType
    {
        BinaryEvs,
        Log,
        Journal,
        CalibrationFactors,
        StatusFile,
        Tacho
    }
}
