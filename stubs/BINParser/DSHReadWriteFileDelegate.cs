// Plain stand-in for the maker's BINParser: a data sort handler read or wrote a device's file (records and bytes).
namespace BINParser
{
    public delegate void DSHReadWriteFileDelegate(int deviceSerialNumber, DSHFileOperation operation, string fileName, int records, int bytes);
}
