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
            Items = new HashSet<int>(serials);
        }

        public UserRights Rights { get; }

        /// <summary>The same rights, under the name the device provider reads.</summary>
        public UserRights UserRights => Rights;

        public HashSet<int> Items { get; }
    }
}
