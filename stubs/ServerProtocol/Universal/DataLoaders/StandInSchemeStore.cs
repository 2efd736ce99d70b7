// Plain stand-in for the program's server (see StandInServer): the schemes it keeps, in memory for
// the run. Every signed-in user holds every right on them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using ServerProtocol.Universal.Exceptions;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerProtocol.Universal.DataLoaders
{
    internal static class StandInSchemeStore
    {
        public const RightType AllSchemeRights = RightType.GetSchemeItem | RightType.PutSchemeInfo | RightType.View |
                                                 RightType.Edit | RightType.Delete | RightType.CalculationItemRead |
                                                 RightType.CalculationItemWrite | RightType.Access;

        private static readonly Dictionary<Guid, StandInScheme> Schemes = new Dictionary<Guid, StandInScheme>();

        /// <summary>Guards the schemes and everything in them.</summary>
        public static readonly object Lock = new object();

        public static List<SchemeInfo> List()
        {
            lock (Lock)
                return Schemes.Values.Select(s => new SchemeInfo(s.Id, s.Revision, AllSchemeRights, s.Header)).ToList();
        }

        /// <summary>The scheme, or null when the server keeps none with the id (call under Lock).</summary>
        public static StandInScheme Find(Guid schemeId)
        {
            return Schemes.TryGetValue(schemeId, out var scheme) ? scheme : null;
        }

        /// <summary>The rights set on the schemes and their sections, by scheme (call under Lock).</summary>
        private static readonly Dictionary<Guid, SchemeUserRightsCollection> UserRights = new Dictionary<Guid, SchemeUserRightsCollection>();

        /// <summary>A copy of the rights set on the scheme; AccessDenied when the scheme is unknown or the server not reached.</summary>
        public static SchemeUserRightsCollectionResult GetUserRights(Guid schemeId, bool reachable)
        {
            lock (Lock)
            {
                var result = new SchemeUserRightsCollectionResult { Id = schemeId, Result = SchemeAccessResult.AccessDenied };
                if (!reachable || Find(schemeId) == null)
                    return result;
                result.Result = SchemeAccessResult.OK;
                if (UserRights.TryGetValue(schemeId, out var stored))
                {
                    result.UserRights = stored.UserRights.Select(CopyRights).ToList();
                    result.SectionRightsList = stored.SectionRightsList
                        .Select(s => new SectionRights { Id = s.Id, UserRights = s.UserRights.Select(CopyRights).ToList() }).ToList();
                }
                return result;
            }
        }

        /// <summary>Sets the rights of the objects the collection names, on the scheme and on its sections.</summary>
        public static SchemeAccessResult SetUserRights(SchemeUserRightsCollection rights)
        {
            lock (Lock)
            {
                if (Find(rights.Id) == null)
                    return SchemeAccessResult.AccessDenied;
                if (!UserRights.TryGetValue(rights.Id, out var stored))
                    UserRights[rights.Id] = stored = new SchemeUserRightsCollection { Id = rights.Id };
                Merge(stored.UserRights, rights.UserRights);
                foreach (var section in rights.SectionRightsList)
                {
                    var storedSection = stored.SectionRightsList.FirstOrDefault(s => s.Id == section.Id);
                    if (storedSection == null)
                        stored.SectionRightsList.Add(storedSection = new SectionRights { Id = section.Id });
                    Merge(storedSection.UserRights, section.UserRights);
                }
                return SchemeAccessResult.OK;
            }
        }

        private static void Merge(List<UgoObjectRights> stored, List<UgoObjectRights> changes)
        {
            foreach (var change in changes)
            {
                stored.RemoveAll(r => r.Name == change.Name && r.Type == change.Type);
                stored.Add(CopyRights(change));
            }
        }

        private static UgoObjectRights CopyRights(UgoObjectRights rights)
        {
            return new UgoObjectRights
            {
                Name = rights.Name,
                Type = rights.Type,
                Rights = rights.Rights.Select(r => new UserRight { RightType = r.RightType, RightState = r.RightState }).ToList()
            };
        }

        /// <summary>Removes the scheme with its revisions; BusyNow while a transaction is open on it.</summary>
        public static SchemeAccessResult Delete(Guid schemeId)
        {
            lock (Lock)
            {
                var scheme = Find(schemeId);
                if (scheme == null)
                    return SchemeAccessResult.AccessDenied;
                if (scheme.OpenTransaction != null)
                    return SchemeAccessResult.BusyNow;
                Schemes.Remove(schemeId);
                UserRights.Remove(schemeId);
                return SchemeAccessResult.OK;
            }
        }

        /// <summary>
        /// Opens a transaction on the scheme as it stands at baseRevision (0: the scheme is new).
        /// </summary>
        public static StandInSchemeTransaction Begin(Guid schemeId, int baseRevision)
        {
            lock (Lock)
            {
                var scheme = Find(schemeId);
                var current = scheme?.Revision ?? 0;
                if (current != baseRevision || scheme?.OpenTransaction != null)
                    throw new BeginTransactionException(SchemeAccessResult.BusyNow);
                if (scheme == null)
                {
                    // Kept only once a commit gives it a revision.
                    scheme = new StandInScheme(schemeId);
                }
                var transaction = new StandInSchemeTransaction(scheme, baseRevision);
                scheme.OpenTransaction = transaction;
                return transaction;
            }
        }

        /// <summary>Applies a transaction as a new revision (call under Lock).</summary>
        public static SchemeAccessResult Commit(StandInSchemeTransaction transaction, string header,
            ICollection<Guid> deleted, ICollection<SchemeItem> added)
        {
            var scheme = transaction.Scheme;
            var known = Find(scheme.Id);
            if ((known?.Revision ?? 0) != transaction.BaseRevision || known != null && known != scheme)
                return SchemeAccessResult.BusyNow;
            if (known == null && string.IsNullOrEmpty(header))
                return SchemeAccessResult.UploadError;

            if (header != null)
                scheme.Header = header;
            foreach (var id in deleted)
                RemoveWithChildren(scheme, id);
            foreach (var item in added)
            {
                var stored = Copy(item, true);
                stored.Size = stored.Content?.Length ?? 0;
                stored.Hash = Hash(stored.Content);
                scheme.Items[stored.Id] = stored;
            }

            scheme.Revision++;
            scheme.Revisions.Add(new SchemeRevision
            {
                Revision = scheme.Revision,
                IsKeyRevision = scheme.Revision == 1,
                Created = DateTime.UtcNow
            });
            Schemes[scheme.Id] = scheme;
            return SchemeAccessResult.OK;
        }

        /// <summary>A copy of the item as the server hands it out, with the rights the user holds on it.</summary>
        public static SchemeItem Copy(SchemeItem item, bool withContent)
        {
            SchemeItem copy = item is SchemeSection section
                ? new SchemeSection { Name = section.Name }
                : new SchemeFile();
            copy.Id = item.Id;
            copy.ParentId = item.ParentId;
            copy.SectionType = item.SectionType;
            copy.Content = withContent ? item.Content : null;
            copy.Size = item.Size;
            copy.Hash = item.Hash;
            copy.Rights = AllItemRights();
            return copy;
        }

        private static List<UserRight> AllItemRights()
        {
            return new[] { RightType.View, RightType.Edit, RightType.Delete, RightType.CalculationItemRead, RightType.CalculationItemWrite }
                .Select(r => new UserRight { RightType = r, RightState = RightState.Allow })
                .ToList();
        }

        private static void RemoveWithChildren(StandInScheme scheme, Guid id)
        {
            if (!scheme.Items.Remove(id))
                return;
            foreach (var child in scheme.Items.Values.Where(i => i.ParentId == id).Select(i => i.Id).ToList())
                RemoveWithChildren(scheme, child);
        }

        /// <summary>SHA-1 of the content as upper-case hex; empty for no content.</summary>
        private static string Hash(byte[] content)
        {
            if (content == null)
                return string.Empty;
            using (var sha1 = SHA1.Create())
            {
                var builder = new StringBuilder();
                foreach (var b in sha1.ComputeHash(content))
                    builder.Append(b.ToString("X2"));
                return builder.ToString();
            }
        }
    }
}
