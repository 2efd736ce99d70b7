// Plain stand-in for the maker's ServerProtocol: where errors of the protocol's work are told.
using System;

namespace ServerProtocol
{
    public interface IErrorLogger
    {
        void Error(Exception exception);
    }
}
