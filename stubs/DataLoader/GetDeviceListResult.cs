// Stand-in for the maker's DataLoader library: the devices (serial numbers) a user has on the program's server.
using System.Collections.Generic;
using System.Linq;

namespace DataLoader
{
    public class GetDeviceListResult
    {
        public GetDeviceListResult(UserRights rights, IEnumerable<int> serials)
        {
            Rights = rights;
            Items = serials.ToList();
        }

        public UserRights Rights { get; }

        public List<int> Items { get; }
    }
}
