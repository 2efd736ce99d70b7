// Stand-in for the maker's InternetMaps library: how reading or writing a map list file ended.
namespace InternetMaps
{
    public enum StatusMapsUrlsOperation
    {
        Success,
        Error
    }
}
