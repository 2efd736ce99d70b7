// Stand-in for the maker's DataLoader library: the outcome of one request item.
namespace DataLoader
{
    public enum DataLoaderCommonError
    {
        Ok,
        NotFound,
        AccessDenied,
        Error
    }
}
