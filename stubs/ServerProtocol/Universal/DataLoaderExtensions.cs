// Plain stand-in for the maker's ServerProtocol: the user's devices of a session, stopped by an event.
using System.Collections.Generic;
using System.Threading;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal
{
    public static class DataLoaderExtensions
    {
        /// <summary>The signed-in user's devices, in batches; stops when the event is set.</summary>
        public static IEnumerable<Device[]> GetDevices(this IDataLoader dataLoader, ManualResetEventSlim cancel)
        {
            foreach (var batch in dataLoader.GetDevices((string)null))
            {
                cancel.ThrowCancelIfSet();
                yield return batch;
            }
        }
    }
}
