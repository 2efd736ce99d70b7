/*
 * Host endpoint carrying a display name and an optional address. Equality extends the base
 * comparison with the address, and the name takes no part in it.
 */
using AutoGRAPHShell.Modules.OnlineDeviceProvider;

internal class NamedEndPoint : HostEndPoint
{
    private string _name;
    private string _address;

    public string Name
    {
        get { return _name; }
        set { _name = value; }
    }

    public string Address
    {
        get { return _address; }
        set { _address = value; }
    }

    public NamedEndPoint(string name, string host, int port, int mode, string address)
        : base(host, port, mode)
    {
        Name = name;
        Address = address;
    }

    public override string ToString()
    {
        // The formatted address suffix is appended only when Address is non-empty; otherwise the
        // text is just Name.
        return Name + (string.IsNullOrEmpty(Address) ? string.Empty : string.Format(StringLookup.cud(24941), Address));
    }

    public override int GetHashCode()
    {
        int hash = base.GetHashCode();
        string address = Address;
        // A null address hashes to 0, which keeps the hash consistent with Equals, where two null
        // addresses compare equal.
        int addressHash = address == null ? 0 : address.GetHashCode();
        return hash ^ addressHash;
    }

    public override bool Equals(object obj)
    {
        var other = obj as NamedEndPoint;
        if (other == null)
        {
            return false;
        }
        return base.Equals(obj) && other.Address == Address;
    }
}
