// Stand-in for the maker's DataLoader library: the client's requests about the users of the program's server, answered
// by ServerProtocol's stand-in server (StandInServerUsers keeps the users made through it, StandInUserFiles the files of
// their folders). The devices' last positions: the server keeps none (each comes back with no time). Another server is
// not reached: each request fails as a refused connection.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ServerProtocol.Universal.DataLoaders;

namespace DataLoader
{
    public partial class DataLoaderClient
    {
        private static StandInServerUsers.Account ToAccount(ResponseUser user) => new StandInServerUsers.Account
        {
            Login = user.Login,
            ParentLogin = user.ParentLogin,
            Rights = (int)user.Rights,
            Serials = user.Serials ?? new int[0],
            Hash = user.Hash,
            ActiveFrom = user.ActiveFrom,
            ActiveTo = user.ActiveTo,
            WeekSchedule = user.WeekSchedule
        };

        private static ResponseUser ToUser(StandInServerUsers.Account account) => new ResponseUser
        {
            Login = account.Login,
            ParentLogin = account.ParentLogin,
            Rights = (UserRights)account.Rights,
            Serials = account.Serials,
            Hash = account.Hash,
            ActiveFrom = account.ActiveFrom,
            ActiveTo = account.ActiveTo,
            WeekSchedule = account.WeekSchedule
        };

        /// <summary>The users made on the server that the logins name.</summary>
        private static IEnumerable<ResponseUser> KeptUsers(string[] logins) =>
            logins.Select(StandInServerUsers.Find).Where(a => a != null).Select(ToUser);

        private Dictionary<string, bool> EachUser(ResponseUser[] users, System.Func<StandInServerUsers.Account, bool> apply)
        {
            if (!AtServer)
                throw Unreachable();
            var result = new Dictionary<string, bool>();
            foreach (var user in users)
                result[user.Login ?? string.Empty] = !string.Equals(user.Login, UserLogin, System.StringComparison.OrdinalIgnoreCase) && apply(ToAccount(user));
            return result;
        }

        public IEnumerable<ResponseUser> GetUser(string[] logins) => GetUserAsync(logins).GetAwaiter().GetResult();

        /// <summary>Makes the users; by login, whether it was made (an empty or taken login is not).</summary>
        public Dictionary<string, bool> AddUser(ResponseUser[] users) => EachUser(users, StandInServerUsers.Add);

        /// <summary>Replaces what the server keeps of the users; by login, whether it was kept.</summary>
        public Dictionary<string, bool> UpdateUser(ResponseUser[] users) => EachUser(users, StandInServerUsers.Update);

        public void DeleteUser(string[] logins)
        {
            if (!AtServer)
                throw Unreachable();
            foreach (var login in logins)
                if (!StandInServerUsers.Delete(login))
                    throw new DataLoaderException(ServerErrorCode.SeverServerError, "The server keeps no user " + login + ".");
        }

        public void SetAttrValues(string login, Dictionary<string, string> values)
        {
            if (!AtServer)
                throw Unreachable();
            if (!StandInServerUsers.SetAttributes(login, values))
                throw new DataLoaderException(ServerErrorCode.SeverServerError, "The server keeps no user " + login + ".");
        }

        public Task<IEnumerable<ResponseLastPosition>> GetLastPositionAsync(IEnumerable<RequestLastPosition> requests) => AtServer
            ? Task.FromResult<IEnumerable<ResponseLastPosition>>(requests.Select(r => new ResponseLastPosition { ID = r.Serial, DT = System.DateTime.MinValue }).ToList())
            : Fail<IEnumerable<ResponseLastPosition>>();

        /// <summary>Puts the files in the users' folders, reporting each file's bytes in pieces of its chunk size.</summary>
        public Task<IEnumerable<ResponsePutFile>> PutFileAsync(RequestPutFile[] requests, FileProgressDelegate progress)
        {
            if (!AtServer)
                return Fail<IEnumerable<ResponsePutFile>>();
            return Task.Run(() =>
            {
                for (int index = 0; index < requests.Length; index++)
                {
                    var request = requests[index];
                    int total = request.Data.Length, chunk = request.ChunkSize > 0 ? request.ChunkSize : System.Math.Max(total, 1);
                    for (int sent = System.Math.Min(chunk, total); progress != null; sent = System.Math.Min(sent + chunk, total))
                    {
                        if (!progress(request.FileName, sent, total, index, request))
                            throw new DataLoaderException(ServerErrorCode.ConnectionError, "The transfer of " + request.FileName + " was stopped.");
                        if (sent >= total)
                            break;
                    }
                }
                return ServerPut(requests);
            });
        }

        public Task<IEnumerable<ResponseDeleteFile>> DeleteFileAsync(RequestDeleteFile[] files) => AtServer
            ? Task.Run(() => (IEnumerable<ResponseDeleteFile>)files.SelectMany(f => ServerDelete(f.User ?? UserLogin, new[] { f.FileName })).ToList())
            : Fail<IEnumerable<ResponseDeleteFile>>();

        /// <summary>A file of a user's folder; a device file from the device files the server serves.</summary>
        public Task<byte[]> GetFileAsync(ResponseFileItem item, FileProgressDelegate progress)
        {
            if (item.DeviceID != 0)
                return Task.Run(() => GetFile(item, progress));
            if (!AtServer)
                return Fail<byte[]>();
            return Task.Run(() => ServerGet(new[] { item }, progress).First().Data);
        }

        private IEnumerable<GetFileItem> ServerGet(ResponseFileItem[] items, FileProgressDelegate progress)
        {
            var files = ServerGet(items).ToList();
            for (int index = 0; index < files.Count; index++)
            {
                if (files[index].Data == null)
                    throw new DataLoaderException(ServerErrorCode.SeverServerError, "The server holds no file " + files[index].FileName + ".");
                progress?.Invoke(files[index].FileName, files[index].Data.Length, files[index].Data.Length, index, files[index].Tag);
            }
            return files;
        }
    }
}
