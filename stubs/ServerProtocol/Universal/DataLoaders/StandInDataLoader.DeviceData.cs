// Plain stand-in for the maker's ServerProtocol: a session's device data files, photos and device commands on the
// stand-in server (StandInServer). Data files are those of the device files folder (StandInDeviceFiles): each file is
// one day's file of the device, the day its change time, its kind by its extension (files of no known kind are not
// served); a request hands the bytes from the offset asked. The server keeps no photos and commands no device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Requests;

namespace ServerProtocol.Universal.DataLoaders
{
    internal partial class StandInDataLoader
    {
        public IEnumerable<FilesRequestForPeriod> GetFilesRequestsForPeriods(IEnumerable<Device> devices, DateTime start, DateTime end)
        {
            return devices.Select(d => new FilesRequestForPeriod(d.SerialNumber, d.Password, start, end)).ToList();
        }

        /// <summary>The device's data files of the request kind, as the server lists them (without content).</summary>
        private List<BinaryFile> List(int serial, RequestFileType fileType)
        {
            var extensions = fileType.ToFileExtensions();
            var result = new List<BinaryFile>();
            foreach (var file in StandInDeviceFiles.Files(serial, null))
            {
                var type = FileTypeExtensions.ToFileType(file.Extension);
                if (type == null || !extensions.Contains(type.Value.ToFileExtension()))
                    continue;
                result.Add(new BinaryFile(serial, file.LastWriteTimeUtc.Date, type.Value) { SizeOnServer = (int)file.Length, ServerName = file.Name });
            }
            return result;
        }

        public IEnumerable<BinaryFile[]> GetFiles(RequestType type, RequestFileType fileType, IEnumerable<IDeviceRequest> requests, ManualResetEventSlim resetEvent)
        {
            if (!Reachable)
                throw new DataLoaderException(ServerErrorCode.NetworkError, "The server " + _address + " is not reachable.");
            foreach (var request in requests)
            {
                resetEvent?.ThrowCancelIfSet();
                var files = List(request.DeviceSerialNumber, fileType);
                var asked = new List<Tuple<BinaryFile, int>>();
                switch (request)
                {
                    case FilesRequestForPeriod period:
                        asked.AddRange(files.Where(f => f.Date >= period.DateFrom.Date && f.Date <= period.DateTo).Select(f => Tuple.Create(f, 0)));
                        break;
                    case DeviceFilesRequest chosen:
                        foreach (var fileRequest in chosen.FileRequests)
                        {
                            var file = files.FirstOrDefault(f => f.Date == fileRequest.Date.Date);
                            if (file != null)
                                asked.Add(Tuple.Create(file, fileRequest.Offset));
                        }
                        break;
                }
                // Asked for the list (Files), the files come with their sizes only; otherwise with their bytes.
                foreach (var pair in asked)
                {
                    var file = pair.Item1;
                    if (type != RequestType.Files)
                    {
                        var bytes = StandInDeviceFiles.Read(file.DeviceSerialNumber, null, file.ServerName) ?? new byte[0];
                        var offset = Math.Min(pair.Item2, bytes.Length);
                        file.Offset = offset;
                        file.BinaryData = bytes.Skip(offset).ToArray();
                    }
                }
                yield return asked.Select(p => p.Item1).OrderBy(f => f.Date).ToArray();
            }
        }

        public bool SupportPhotoLoading => false;

        public IPhotoLoader GetPhotoLoader()
        {
            throw new NotSupportedException("The server " + _address + " keeps no photos.");
        }

        public RouteStatusResult SetRouteStatus(int serialNumber, int status, string devicePassword)
        {
            throw new NotSupportedException("The server " + _address + " commands no device.");
        }

        public void PhotoMake(int serialNumber, int cameraNumber, int cameraType)
        {
            throw new NotSupportedException("The server " + _address + " commands no device.");
        }
    }
}
