// Plain stand-in for the maker's ServerProtocol: one revision of a scheme on the program's server.
// A key revision is one that copies made before it cannot be synchronized past.
using System;

namespace ServerProtocol.Universal.Version5.Scheme
{
    public class SchemeRevision
    {
        public int Revision { get; set; }

        public bool IsKeyRevision { get; set; }

        /// <summary>When the revision was committed (UTC).</summary>
        public DateTime Created { get; set; }
    }
}
