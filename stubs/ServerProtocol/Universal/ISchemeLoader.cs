// Plain stand-in for the maker's ServerProtocol: the schemes the program's server keeps for a user.
using System;
using System.Collections.Generic;
using System.Threading;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerProtocol.Universal
{
    public interface ISchemeLoader
    {
        /// <summary>Host name or address of the server.</summary>
        string Host { get; }

        /// <summary>The schemes the user may see; filter null asks for all of them.</summary>
        SchemeListResult GetSchemeList(string filter = null);

        /// <summary>The number and header of the last revision of the scheme.</summary>
        SchemeRevisionResult GetLastSchemeRevision(Guid schemeId);

        /// <summary>The revisions of the scheme, newest first.</summary>
        SchemeRevisions GetSchemeRevisions(Guid schemeId);

        /// <summary>The sections and files of the scheme, without their content.</summary>
        SchemeStructure GetSchemeStructure(SchemeInfo scheme, ManualResetEventSlim resetEvent = null);

        /// <summary>All the items of the scheme with their content; progress gets (done, total).</summary>
        List<SchemeItem> GetItems(SchemeInfo scheme, Action<int, int> progress, ManualResetEventSlim resetEvent = null);

        /// <summary>The items asked for (by id) with their content; progress gets (done, total).</summary>
        List<SchemeItem> GetItems(SchemeInfo scheme, List<SchemeItem> items, Action<int, int> progress, ManualResetEventSlim resetEvent = null);

        /// <summary>Opens a transaction that adds a new scheme (BeginTransactionException when it cannot be opened).</summary>
        ISchemeTransaction BeginTransaction(Guid schemeId);

        /// <summary>Opens a transaction on the scheme at the revision the info holds (BeginTransactionException
        /// with BusyNow when the scheme has changed since or another transaction is open on it).</summary>
        ISchemeTransaction BeginTransaction(SchemeInfo scheme);

        /// <summary>Whether the user may view, change and delete the scheme.</summary>
        bool HasFullAccessRights(SchemeInfo scheme);

        /// <summary>Deletes the scheme with all its revisions from the server.</summary>
        SchemeAccessResult DeleteScheme(SchemeInfo scheme, bool withRevisions);

        /// <summary>The rights the objects of the user structure hold on each of the schemes and their sections.</summary>
        List<SchemeUserRightsCollectionResult> GetUserRights(IEnumerable<Guid> schemeIds);

        /// <summary>Sets the rights the collection holds on its scheme (the others stay as they are).</summary>
        SchemeResponse SetUserRights(SchemeUserRightsCollection rights);
    }
}
