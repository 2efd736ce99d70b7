// Plain stand-in for the maker's ServerProtocol: a scheme as the program's server lists it (its id,
// revision, the user's rights on it and its header: the scheme's info as the program stored it, which
// the server keeps as it is).
using System;

namespace ServerProtocol.Universal
{
    public class SchemeInfo
    {
        public SchemeInfo(Guid id, int revision, RightType rights, string header)
        {
            Id = id;
            Revision = revision;
            Rights = rights;
            Header = header;
        }

        public Guid Id { get; }

        /// <summary>The same id, under the name the scheme list is searched by.</summary>
        public Guid Guid => Id;

        /// <summary>The last revision of the scheme on the server (as far as the holder knows).</summary>
        public int Revision { get; set; }

        /// <summary>The scheme's info as the program stored it on the server; null when there is none.</summary>
        public string Header { get; set; }

        /// <summary>When the last revision was made.</summary>
        public DateTime ModificationDateTime { get; set; }

        /// <summary>The organisation the scheme belongs to; null when none.</summary>
        public string OrganizationName { get; set; }

        /// <summary>The rights the user holds on the scheme.</summary>
        public RightType Rights { get; }

        /// <summary>All the rights the user holds on the scheme when they include right; none otherwise.</summary>
        public RightType May(RightType right)
        {
            return (Rights & right) == right ? Rights : RightType.None;
        }
    }
}
