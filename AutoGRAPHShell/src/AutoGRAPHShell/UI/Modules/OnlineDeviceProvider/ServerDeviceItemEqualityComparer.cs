using System.Collections.Generic;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;

/// <summary>
/// Compares the devices a loader serves: by serial number only, or by everything the loader is
/// given for a device (id, serial, name, group, password, sorting).
/// </summary>
internal sealed class ServerDeviceItemEqualityComparer : IEqualityComparer<ServerDeviceItem>
{
    private readonly bool serialOnly;

    public ServerDeviceItemEqualityComparer(bool serialOnly)
    {
        this.serialOnly = serialOnly;
    }

    public bool Equals(ServerDeviceItem x, ServerDeviceItem y)
    {
        if (ReferenceEquals(x, y))
            return true;
        if (x == null || y == null || x.Serial != y.Serial)
            return false;
        return serialOnly || (x.ID == y.ID && x.Name == y.Name && x.GroupName == y.GroupName && x.Password == y.Password && x.SortData == y.SortData);
    }

    public int GetHashCode(ServerDeviceItem obj)
    {
        return obj == null ? 0 : obj.Serial;
    }
}
