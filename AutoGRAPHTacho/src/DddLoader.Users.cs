using System.Collections.Generic;
using System.Threading.Tasks;
using DataLoader;

namespace AutoGRAPHTacho
{
    /// <summary>
    /// The user manager's requests (users, their files and their devices' last positions): a device file server does
    /// not serve them.
    /// </summary>
    public partial class DddLoader
    {
        public IEnumerable<ResponseUser> GetUser(string[] logins) => throw NotServed("users");

        public Dictionary<string, bool> AddUser(ResponseUser[] users) => throw NotServed("users");

        public Dictionary<string, bool> UpdateUser(ResponseUser[] users) => throw NotServed("users");

        public void DeleteUser(string[] logins) => throw NotServed("users");

        public void SetAttrValues(string login, Dictionary<string, string> values) => throw NotServed("users");

        public Task<IEnumerable<ResponseLastPosition>> GetLastPositionAsync(IEnumerable<RequestLastPosition> requests) => throw NotServed("last positions");

        public Task<IEnumerable<ResponsePutFile>> PutFileAsync(RequestPutFile[] requests, FileProgressDelegate progress) => throw NotServed("user files");

        public Task<IEnumerable<ResponseDeleteFile>> DeleteFileAsync(RequestDeleteFile[] files) => throw NotServed("deleting files");

        public Task<byte[]> GetFileAsync(ResponseFileItem item, FileProgressDelegate progress) => Task.Run(() => GetFile(item, progress));
    }
}
