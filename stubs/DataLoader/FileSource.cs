// Stand-in for the maker's DataLoader library: where a listed file lies, on the server or still on
// the device.
namespace DataLoader
{
    public enum FileSource
    {
        Server,
        Device,
        BaseBin,
        Base,
        Tacho,
        Photo,
        Scripts,
        Processing
    }
}
