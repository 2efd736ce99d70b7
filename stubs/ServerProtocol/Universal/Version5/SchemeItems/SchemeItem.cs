// Plain stand-in for the maker's ServerProtocol: one stored item (section or file) of a scheme kept
// on the program's server, with the rights the server gives on it.
using System;
using System.Collections.Generic;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
    public abstract class SchemeItem
    {
        public Guid Id { get; set; }

        public Guid ParentId { get; set; }

        public SectionType SectionType { get; set; }

        public byte[] Content { get; set; }

        public int Size { get; set; }

        public string Hash { get; set; }

        public List<UserRight> Rights { get; set; }

        protected SchemeItem()
        {
        }

        protected SchemeItem(Guid parentId, Guid id, byte[] content)
        {
            ParentId = parentId;
            Id = id;
            Content = content;
            Size = content?.Length ?? 0;
        }
    }
}
