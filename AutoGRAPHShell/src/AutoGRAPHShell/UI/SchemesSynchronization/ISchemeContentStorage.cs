/*
 * Storage contract for synchronised schemes, keyed by scheme Guid. It holds raw bytes for a
 * scheme's own, info and security content, section items as ItemContent lists, and a last revision
 * number. It provides save methods for each kind, and removal of a whole scheme, selected items or
 * the revision.
 */
using System;
using System.Collections.Generic;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public interface ISchemeContentStorage
    {
        IEnumerable<Guid> GetSchemeIds();
        byte[] GetSchemeContent(Guid schemeId);
        byte[] GetInfoContent(Guid schemeId);
        byte[] GetSecurityContent(Guid schemeId);
        /// <summary>
        /// withContent defaults to true. The overload below replaces this flag with a sequence of
        /// item ids.
        /// </summary>
        List<ItemContent> GetItems(Guid schemeId, SectionType sectionType, bool withContent = true);
        List<ItemContent> GetItems(Guid schemeId, SectionType sectionType, IEnumerable<Guid> itemIds);
        int GetSchemeLastRevision(Guid schemeId);
        void SaveSchemeContent(Guid schemeId, byte[] content);
        void SaveInfoContent(Guid schemeId, byte[] content);
        void SaveSecurityContent(Guid schemeId, byte[] content);
        void SaveItems(Guid schemeId, IEnumerable<ItemContent> schemeItemsList);
        void SaveLastRevision(Guid schemeId, int revisionNumber);
        void RemoveScheme(Guid schemeId);
        void RemoveItems(Guid schemeId, IEnumerable<ItemContent> items);
        void RemoveLastRevision(Guid schemeId);
        /// <summary>
        /// This check takes only a scheme Guid, so it can be asked before any of the get methods.
        /// </summary>
        bool ExistsStorage(Guid schemeId);
    }
}
