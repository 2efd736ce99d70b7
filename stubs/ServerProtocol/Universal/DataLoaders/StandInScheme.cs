// Plain stand-in for the program's server (see StandInServer): one scheme it keeps, with its header,
// revisions and items.
using System;
using System.Collections.Generic;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerProtocol.Universal.DataLoaders
{
    internal class StandInScheme
    {
        public StandInScheme(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; }

        public string Header { get; set; }

        /// <summary>Number of the last committed revision (the first commit makes revision 1).</summary>
        public int Revision { get; set; }

        /// <summary>The committed revisions, oldest first.</summary>
        public List<SchemeRevision> Revisions { get; } = new List<SchemeRevision>();

        public Dictionary<Guid, SchemeItem> Items { get; } = new Dictionary<Guid, SchemeItem>();

        /// <summary>The transaction open on the scheme, or null.</summary>
        public StandInSchemeTransaction OpenTransaction { get; set; }
    }
}
