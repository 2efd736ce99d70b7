// Stand-in for the maker's Maler library (vector maps): the end of reading the layers' conversion settings.
namespace Maler
{
    public class MapToMpResult
    {
        public bool IsError;
        public string Message;
        public ConvertMapToMpAll ConvertMapToMpAll;
    }
}
