using System;

namespace AGInterfaces
{
    /// <summary>
    /// A role of the server's users; roles sort by name.
    /// </summary>
    [Serializable]
    public class ServerSecurityInfo : IComparable<ServerSecurityInfo>
    {
        public string roleName;
        public bool showSecurity;

        public int CompareTo(ServerSecurityInfo other)
        {
            return other == null ? 1 : string.Compare(roleName, other.roleName, StringComparison.Ordinal);
        }
    }
}
