// Plain stand-in for the maker's ServerProtocol: thrown when the program's server does not open a
// transaction on a scheme (busy with another one, or the scheme changed since it was read).
using System;

namespace ServerProtocol.Universal.Exceptions
{
    public class BeginTransactionException : Exception
    {
        public BeginTransactionException(SchemeAccessResult accessResult)
            : base("Transaction not opened: " + accessResult)
        {
            AccessResult = accessResult;
        }

        public SchemeAccessResult AccessResult { get; }
    }
}
