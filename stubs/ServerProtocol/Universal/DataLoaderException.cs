// Plain stand-in for the maker's ServerProtocol: a request to the program's server failed, with the server's code.
using System;

namespace ServerProtocol.Universal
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
