using System;

namespace AutoGRAPHShell.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// A device as the online device provider loads it from a server: the scheme element it belongs
    /// to, its serial, names, its admin password and whether its data is sorted after loading.
    /// </summary>
    public class ServerDeviceItem
    {
        public readonly Guid ID;
        public readonly int Serial;
        public readonly string Name;
        public readonly string GroupName;
        public readonly string Password;
        public readonly bool SortData;

        public ServerDeviceItem(Guid id, int serial, string name, string groupName, string password, bool sortData)
        {
            ID = id;
            Serial = serial;
            Name = name;
            GroupName = groupName;
            Password = password;
            SortData = sortData;
        }
    }
}
