// Stand-in for the maker's DataLoader library: the client's requests to the program's server stand-in (ServerProtocol's
// StandInServer, reached only at its address setting). Its user structure holds the signed-in user, holding every
// right and the devices the server serves files of, and the users made on it (DataLoaderClient.Users.cs); the files of
// the users' folders are kept there for the run (StandInUserFiles).
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ServerProtocol.Universal.DataLoaders;

namespace DataLoader
{
    public partial class DataLoaderClient
    {
        private const UserRights EveryRight = UserRights.Admin | UserRights.CreateUser | UserRights.EditUser | UserRights.CreatePkg |
            UserRights.SecuritySettings | UserRights.XXTDevices | UserRights.ShowAllSchemes | UserRights.UseAccountingMods;

        /// <summary>The client talks to the stand-in server: its address, and a login to sign in with.</summary>
        private bool AtServer => StandInServer.IsAt(Host) && !string.IsNullOrEmpty(UserLogin);

        private Task<IEnumerable<string>> ServerUsers() => Task.FromResult<IEnumerable<string>>(new[] { UserLogin }.Union(StandInServerUsers.Logins()).ToList());

        private Task<IEnumerable<ResponseUser>> ServerUser(string[] logins) => Task.FromResult<IEnumerable<ResponseUser>>(
            logins.Where(l => string.Equals(l, UserLogin, System.StringComparison.OrdinalIgnoreCase)).Select(l => new ResponseUser { Login = l, Rights = EveryRight, Serials = StandInDeviceFiles.Serials() })
                .Concat(KeptUsers(logins)).ToList());

        private GetDeviceListResult ServerDevices() => new GetDeviceListResult(EveryRight, new int[0]);

        private static ResponseFileItem[] ServerFiles(string user) => StandInUserFiles.List(user)
            .Select(f => new ResponseFileItem(user, f.Item1) { Length = f.Item2, Modified = f.Item3, Source = FileSource.Server }).ToArray();

        private Task<Dictionary<string, GetFileListResult>> ServerFileLists(string[] users) =>
            Task.FromResult(users.Distinct().ToDictionary(u => u, u => new GetFileListResult(ServerFiles(u))));

        private IEnumerable<ResponsePutFile> ServerPut(RequestPutFile[] requests)
        {
            var responses = new List<ResponsePutFile>();
            foreach (var request in requests)
            {
                StandInUserFiles.Put(request.User ?? UserLogin, request.FileName, request.Data);
                request.Sent = request.Data.Length;
                responses.Add(new ResponsePutFile(request.FileName, ServerErrorCode.Ok));
            }
            return responses;
        }

        private IEnumerable<ResponseDeleteFile> ServerDelete(string user, string[] fileNames) => fileNames
            .Select(f => new ResponseDeleteFile(f, StandInUserFiles.Delete(user, f) ? ServerErrorCode.Ok : ServerErrorCode.SeverServerError)).ToList();

        private IEnumerable<GetFileItem> ServerGet(ResponseFileItem[] items) => items
            .Select(i => new GetFileItem { FileName = i.FileName, Tag = i.Tag, Data = StandInUserFiles.Get(i.User ?? UserLogin, i.FileName), Length = i.Length, Modified = i.Modified }).ToList();
    }
}
