// Plain stand-in for the maker's ServerProtocol: the user's devices of a session, stopped by an event.
using System.Collections.Generic;
using System.Threading;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal
{
    public static class DataLoaderExtensions
    {
        /// <summary>All the devices' files of the kind the server keeps, one array a device.</summary>
        public static IEnumerable<BinaryFile[]> GetFiles(this IDataLoader dataLoader, RequestType type, RequestFileType fileType, IEnumerable<Device> devices, ManualResetEventSlim resetEvent)
        {
            return dataLoader.GetFiles(type, fileType, System.Linq.Enumerable.Select(devices, d => (Requests.IDeviceRequest)new Requests.FilesRequestForPeriod(d.SerialNumber, d.Password, System.DateTime.MinValue, System.DateTime.MaxValue)), resetEvent);
        }

        /// <summary>The signed-in user's devices, in batches; stops when the event is set.</summary>
        public static IEnumerable<Device[]> GetDevices(this IDataLoader dataLoader, ManualResetEventSlim cancel)
        {
            foreach (var batch in dataLoader.GetDevices(null))
            {
                cancel.ThrowCancelIfSet();
                yield return batch;
            }
        }
    }
}
