// Plain stand-in for the maker's ServerProtocol: cancelling a long request through the event the
// caller hands in (set = cancel).
using System;
using System.Threading;

namespace ServerProtocol
{
    public static class ResetEventExtensions
    {
        /// <summary>Throws OperationCanceledException when the event is set; a null event never cancels.</summary>
        public static void ThrowCancelIfSet(this ManualResetEventSlim resetEvent)
        {
            if (resetEvent != null && resetEvent.IsSet)
                throw new OperationCanceledException();
        }
    }
}
