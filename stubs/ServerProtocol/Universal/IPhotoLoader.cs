// Plain stand-in for the maker's ServerProtocol: the photos of a session with the program's server.
using System.Collections.Generic;
using System.Threading;
using ServerProtocol.Universal.Requests;

namespace ServerProtocol.Universal
{
    public interface IPhotoLoader
    {
        IDataLoader DataLoader { get; }

        /// <summary>The photos the requests' devices took in their periods (without their bytes).</summary>
        IEnumerable<PhotoInfo> GetPhotoList(IEnumerable<PhotoRequest> requests, ManualResetEventSlim resetEvent);

        /// <summary>The photos with their bytes.</summary>
        IEnumerable<PhotoInfo> GetPhotoFiles(IEnumerable<PhotoInfo> photos, ManualResetEventSlim resetEvent);
    }
}
