// Stand-in for the maker's DataLoader library: a request to the program's data server failed.
using System;

namespace DataLoader
{
    public class DataLoaderException : Exception
    {
        public DataLoaderException(ServerErrorCode errorCode, string message)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        public ServerErrorCode ErrorCode { get; }
    }
}
