// Stand-in for the maker's DataLoader library: the client's requests for devices and device files, answered by the
// stand-in server of ServerProtocol (in this process, at the appSetting "ServerProtocol.ServerAddress"; its device
// files folder is the appSetting "ServerProtocol.DeviceFilesFolder"). Another host, or a server that keeps no device
// files, is not reached; a login the server does not accept is refused.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ServerProtocol.Universal.DataLoaders;

namespace DataLoader
{
    internal static class StandInServerSession
    {
        /// <summary>Fails unless the client reaches the stand-in server with a login it accepts.</summary>
        public static void Check(DataLoaderClient client)
        {
            if (!StandInDeviceFiles.IsServerAt(client.Host) || !StandInDeviceFiles.Serves)
                throw new DataLoaderException(ServerErrorCode.ConnectionError, "The server " + client.Host + ":" + client.Port + " is not reachable.");
            if (!StandInUsers.Accepts(client.UserLogin, client.UserPassword))
                throw new DataLoaderException(ServerErrorCode.FailedAuthorize, "The server " + client.Host + ":" + client.Port + " refused the login " + client.UserLogin + ".");
        }

        /// <summary>The folder kind of the files of a source: the device's data files (null), or its tacho files or photos.</summary>
        private static string Kind(FileSource source)
        {
            switch (source)
            {
                case FileSource.Server:
                case FileSource.Device:
                case FileSource.BaseBin:
                case FileSource.Base:
                    return null;
                case FileSource.Tacho:
                    return "TachoDDD";
                case FileSource.Photo:
                    return "Image";
                default:
                    return source.ToString();
            }
        }

        public static GetDeviceListResult DeviceList(DataLoaderClient client)
        {
            Check(client);
            return new GetDeviceListResult(UserRights.None, StandInDeviceFiles.Serials());
        }

        public static Task<Dictionary<int, GetFileListResult>> FileListAsync(DataLoaderClient client, int[] ports, FileSource source, DateTime? from, DateTime? to)
        {
            return Task.Run(() =>
            {
                Check(client);
                return ports.Distinct().ToDictionary(port => port, port => new GetFileListResult(StandInDeviceFiles.Files(port, Kind(source))
                    .Where(f => (!from.HasValue || f.LastWriteTimeUtc >= from.Value) && (!to.HasValue || f.LastWriteTimeUtc <= to.Value))
                    .Select(f => new ResponseFileItem(client.UserLogin, f.Name)
                    {
                        DeviceID = port,
                        Source = source,
                        Length = (int)f.Length,
                        Modified = f.LastWriteTimeUtc
                    })
                    .ToArray()));
            });
        }

        public static byte[] File(DataLoaderClient client, ResponseFileItem item, FileProgressDelegate progress)
        {
            Check(client);
            return StandInDeviceFiles.Read(item.DeviceID, Kind(item.Source), item.FileName);
        }

        public static IEnumerable<GetFileItem> Files(DataLoaderClient client, ResponseFileItem[] items, FileProgressDelegate progress)
        {
            Check(client);
            foreach (var item in items)
                item.Data = StandInDeviceFiles.Read(item.DeviceID, Kind(item.Source), item.FileName);
            return items;
        }

        public static IEnumerable<ResponsePutFile> Put(DataLoaderClient client, RequestPutFile[] requests)
        {
            Check(client);
            var result = new List<ResponsePutFile>();
            foreach (var request in requests)
            {
                StandInDeviceFiles.Write(request.DeviceID, Kind(request.Source), request.FileName, request.Data);
                request.Sent = request.Data?.Length ?? 0;
                result.Add(new ResponsePutFile(request.FileName, ServerErrorCode.Ok) { Length = request.Sent });
            }
            return result;
        }

        /// <summary>Whether the client's host is the stand-in server and it keeps device files.</summary>
        public static bool Reaches(DataLoaderClient client)
        {
            return StandInDeviceFiles.IsServerAt(client.Host) && StandInDeviceFiles.Serves;
        }
    }
}
