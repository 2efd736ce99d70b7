// Plain stand-in for the maker's BINParser: a data sort handler deleted a device's file.
namespace BINParser
{
    public delegate void DSHDeleteFileDelegate(int deviceSerialNumber, string fileName);
}
