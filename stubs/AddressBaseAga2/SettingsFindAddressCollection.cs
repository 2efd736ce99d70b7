// Stand-in for the maker's address base library: the loaded address databases, searched for the address of a place.
// No address database is read here: no address is found.
using System;

namespace AddressBaseAga2
{
    public class SettingsFindAddressCollection : IDisposable
    {
        /// <summary>The address nearest the place within the time given (milliseconds); null: none found.</summary>
        public ResultFindAddress SearchAddressByLocation(double latitude, double longitude, double timeout, out double distance, out int baseIndex)
        {
            distance = double.NaN;
            baseIndex = -1;
            return null;
        }

        public void Dispose()
        {
        }
    }
}
