// Stand-in for the maker's DataLoader library: the client's requests about the users of the program's server, their
// files and their devices' last positions (the user manager's).
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DataLoader
{
    public partial interface IDataLoader
    {
        IEnumerable<ResponseUser> GetUser(string[] logins);

        Dictionary<string, bool> AddUser(ResponseUser[] users);

        Dictionary<string, bool> UpdateUser(ResponseUser[] users);

        void DeleteUser(string[] logins);

        void SetAttrValues(string login, Dictionary<string, string> values);

        Task<IEnumerable<ResponseLastPosition>> GetLastPositionAsync(IEnumerable<RequestLastPosition> requests);

        Task<IEnumerable<ResponsePutFile>> PutFileAsync(RequestPutFile[] requests, FileProgressDelegate progress);

        Task<IEnumerable<ResponseDeleteFile>> DeleteFileAsync(RequestDeleteFile[] files);

        Task<byte[]> GetFileAsync(ResponseFileItem item, FileProgressDelegate progress);
    }
}
