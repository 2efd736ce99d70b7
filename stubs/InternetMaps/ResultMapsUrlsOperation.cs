// Stand-in for the maker's InternetMaps library: the end of reading or writing a map list file, with the error's text.
namespace InternetMaps
{
    public class ResultMapsUrlsOperation
    {
        public StatusMapsUrlsOperation Status;
        public string ErrorMessage;

        public static ResultMapsUrlsOperation Success() => new ResultMapsUrlsOperation { Status = StatusMapsUrlsOperation.Success };

        public static ResultMapsUrlsOperation Error(string message) => new ResultMapsUrlsOperation { Status = StatusMapsUrlsOperation.Error, ErrorMessage = message };
    }
}
