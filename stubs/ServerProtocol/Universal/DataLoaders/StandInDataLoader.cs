// Plain stand-in for the maker's ServerProtocol: a session with the stand-in server (StandInServer).
// Any other address is not reached (NetworkError).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Exceptions;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;
using Socks;

namespace ServerProtocol.Universal.DataLoaders
{
    internal partial class StandInDataLoader : IDataLoader, ISchemeLoader
    {
        private readonly NetServerAddress _address;
        private readonly IUserCredentials _credentials;
        private readonly IAccessTokenRepository _tokens;

        public StandInDataLoader(NetServerAddress address, IUserCredentials credentials, IAccessTokenRepository tokens)
        {
            _address = address;
            _credentials = credentials;
            _tokens = tokens;
        }

        public IProxyClient ProxyClient { get; set; }

        public string Host => _address.Host;

        public string Username => _credentials.Login;

        private bool Authorized => _tokens != null && _tokens.Get(_address.ToString(), Username) != null;

        public ServerErrorCode Authorization()
        {
            if (!StandInServer.IsAt(_address.Host))
                return ServerErrorCode.NetworkError;
            if (!StandInUsers.Accepts(Username, _credentials.Password))
                return ServerErrorCode.Unauthorized;
            _tokens?.Set(_address.ToString(), Username, Guid.NewGuid().ToString("N"));
            return ServerErrorCode.Authorized;
        }

        public ISchemeLoader GetSchemeLoader()
        {
            return this;
        }

        public IUserManager GetUserManager()
        {
            return new StandInUserManager(() => Reachable, Username);
        }

        private bool Reachable => StandInServer.IsAt(_address.Host) && (Authorized || Authorization() == ServerErrorCode.Authorized);

        public SchemeListResult GetSchemeList(string filter)
        {
            if (!Reachable)
                return new SchemeListResult(SchemeAccessResult.AccessDenied, null);
            return new SchemeListResult(SchemeAccessResult.OK, StandInSchemeStore.List());
        }

        public SchemeRevisionResult GetLastSchemeRevision(Guid schemeId)
        {
            lock (StandInSchemeStore.Lock)
            {
                var scheme = Reachable ? StandInSchemeStore.Find(schemeId) : null;
                return scheme == null
                    ? new SchemeRevisionResult(SchemeAccessResult.AccessDenied, 0, null)
                    : new SchemeRevisionResult(SchemeAccessResult.OK, scheme.Revision, scheme.Header);
            }
        }

        public SchemeRevisions GetSchemeRevisions(Guid schemeId)
        {
            lock (StandInSchemeStore.Lock)
            {
                var scheme = Reachable ? StandInSchemeStore.Find(schemeId) : null;
                if (scheme == null)
                    return new SchemeRevisions(SchemeAccessResult.AccessDenied, null);
                return new SchemeRevisions(SchemeAccessResult.OK, scheme.Revisions
                    .OrderByDescending(r => r.Revision)
                    .Select(r => new SchemeRevision { Revision = r.Revision, IsKeyRevision = r.IsKeyRevision, Created = r.Created })
                    .ToList());
            }
        }

        public SchemeStructure GetSchemeStructure(SchemeInfo scheme, ManualResetEventSlim resetEvent = null)
        {
            var structure = new SchemeStructure { Id = scheme.Id };
            foreach (var item in Items(scheme, null, null, resetEvent, false))
            {
                if (item is SchemeSection section)
                    structure.Sections.Add(section);
                else
                    structure.Files.Add((SchemeFile)item);
            }
            return structure;
        }

        public List<SchemeItem> GetItems(SchemeInfo scheme, Action<int, int> progress, ManualResetEventSlim resetEvent = null)
        {
            return Items(scheme, null, progress, resetEvent, true);
        }

        public List<SchemeItem> GetItems(SchemeInfo scheme, List<SchemeItem> items, Action<int, int> progress, ManualResetEventSlim resetEvent = null)
        {
            return Items(scheme, new HashSet<Guid>(items.Select(i => i.Id)), progress, resetEvent, true);
        }

        /// <summary>Copies of the scheme's items (those with the ids given, or all); none when the scheme is unknown.</summary>
        private List<SchemeItem> Items(SchemeInfo info, HashSet<Guid> ids, Action<int, int> progress, ManualResetEventSlim resetEvent, bool withContent)
        {
            List<SchemeItem> stored;
            lock (StandInSchemeStore.Lock)
            {
                var scheme = Reachable ? StandInSchemeStore.Find(info.Id) : null;
                stored = scheme == null
                    ? new List<SchemeItem>()
                    : scheme.Items.Values.Where(i => ids == null || ids.Contains(i.Id)).ToList();
            }

            var result = new List<SchemeItem>();
            for (var i = 0; i < stored.Count; i++)
            {
                resetEvent.ThrowCancelIfSet();
                lock (StandInSchemeStore.Lock)
                    result.Add(StandInSchemeStore.Copy(stored[i], withContent));
                progress?.Invoke(i + 1, stored.Count);
            }
            return result;
        }

        public ISchemeTransaction BeginTransaction(Guid schemeId)
        {
            if (!Reachable)
                throw new BeginTransactionException(SchemeAccessResult.AccessDenied);
            return StandInSchemeStore.Begin(schemeId, 0);
        }

        public ISchemeTransaction BeginTransaction(SchemeInfo scheme)
        {
            if (!Reachable)
                throw new BeginTransactionException(SchemeAccessResult.AccessDenied);
            return StandInSchemeStore.Begin(scheme.Id, scheme.Revision);
        }

        public SchemeAccessResult DeleteScheme(SchemeInfo scheme, bool withRevisions)
        {
            if (!Reachable || scheme == null)
                return SchemeAccessResult.AccessDenied;
            return StandInSchemeStore.Delete(scheme.Id);
        }

        public List<SchemeUserRightsCollectionResult> GetUserRights(IEnumerable<Guid> schemeIds)
        {
            var reachable = Reachable;
            return schemeIds.Select(id => StandInSchemeStore.GetUserRights(id, reachable)).ToList();
        }

        public SchemeResponse SetUserRights(SchemeUserRightsCollection rights)
        {
            if (!Reachable)
                return new SchemeResponse(SchemeAccessResult.AccessDenied);
            return new SchemeResponse(StandInSchemeStore.SetUserRights(rights));
        }

        public bool HasFullAccessRights(SchemeInfo scheme)
        {
            const RightType full = RightType.View | RightType.Edit | RightType.Delete;
            return scheme != null && (scheme.Rights & full) == full;
        }
    }
}
