/*
 * Declares per-scheme storage of scheme items, info content and the last revision number, with
 * every member keyed by a scheme Guid. Most operations come in pairs: a plain one and one with
 * Sync in its name that works on a second, separate copy.
 */
using AutoGRAPHShell.Classes;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public interface ISchemeItemsStorage
    {
        /// <summary>
        /// Returns protocol SchemeItem objects rather than IServerSyncItem wrappers.
        /// </summary>
        List<SchemeItem> GetSchemeItemsForUpload(Guid schemeId);
        List<IServerSyncItem> GetLocalItems(Guid schemeId, bool onlyHeaders = false);
        List<IServerSyncItem> GetLocalSyncItems(Guid schemeId, bool onlyHeaders = false);

        byte[] GetInfoContent(Guid schemeId);
        byte[] GetSyncInfoContent(Guid schemeId);
        int GetSchemeLastRevision(Guid schemeId);

        void SaveInfoContent(Guid schemeId, byte[] buff);
        void SaveSyncInfoContent(Guid schemeId, byte[] buff);

        /// <summary>
        /// Saving accepts either protocol SchemeItem lists or IServerSyncItem sequences; of these,
        /// only the sync overload that takes sync items has a withUpload flag.
        /// </summary>
        void SaveSchemeItems(Guid schemeId,  List<SchemeItem> schemeItemsList);
        void SaveSchemeItems(Guid schemeId, IEnumerable<IServerSyncItem> schemeItemsList);
        void SaveSchemeItemsToSync(Guid schemeId, List<SchemeItem> schemeItemsList);
        void SaveSchemeItemsToSync(Guid schemeId, IEnumerable<IServerSyncItem> schemeItemsList, bool withUpload);

        void SaveSchemeLastRevision(Guid schemeId, int revisionNumber);
        /// <summary>
        /// Removes only the listed items, while DeleteScheme drops the whole scheme.
        /// </summary>
        void DeleteSchemeItems(Guid schemeId, IEnumerable<IServerSyncItem> schemeItemsList);
        void DeleteSyncSchemeItems(Guid schemeId, IEnumerable<IServerSyncItem> schemeItemsList);

        void DeleteScheme(Guid schemeId);
        void DeleteSyncScheme(Guid schemeId);
        void DeleteSchemeLastRevision(Guid schemeId);

        bool ExistsStorage(Guid schemeId);
        bool ExistsSyncStorage(Guid schemeId);
    }
}
