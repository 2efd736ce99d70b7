/*
 * Keeps one scheme's local files, its last-synchronized copy (the sync baseline) and the server
 * copy in step. An instance is built from either server-side SchemeInfo or a local AGScheme, and
 * SchemeId is the key for every storage and server call. UploadToServer and AddKeyRevison push all
 * local items to the server in one transaction, then record those items as the new baseline along
 * with a revision number. DownloadWithoutSynchronization replaces local and baseline storage with
 * the server's items. Synchronize compares server, local and baseline items by Guid and hash, has
 * each differing item pick its SyncResult flags, and then applies those flags to the server
 * (optionally), the baseline and the local files. The stored revision number is what
 * IsSynchronizeAvailable checks against server key revisions before a merge can run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using AGInterfaces;
using AGInterfaces.Validators;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Helpers;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.UI.SchemeRecovery;
using DryIoc;
using Polenter.Serialization;
using ServerProtocol;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    /// <summary>
    /// The methods change ServerSchemeInfo.Header, ServerSchemeInfo.Revision and Scheme in place,
    /// so later calls on the same instance see those updated values.
    /// </summary>
    public class SchemesSynchronizer
    {
        internal static readonly Guid StructureGuid = Guid.Parse(StringResolver.Decode("", 63382));
        internal static readonly Guid SyncGuid = Guid.Parse(StringResolver.Decode("", 62855));
        /// <summary>
        /// Guid.Parse runs during type initialization and throws if the resolved text is not a
        /// GUID. HeaderSectionId is the section id under which DownloadWithoutSynchronization
        /// stores the scheme header next to the downloaded items.
        /// </summary>
        internal static readonly Guid HeaderSectionId = Guid.Parse(StringResolver.Decode("", 58990));

        /// <summary>
        /// The str_ fields are the captions passed to the progress callback next to the percentage.
        /// They are public, static and not readonly, so any code can replace them at run time.
        /// </summary>
        public static string str_AddScheme = StringResolver.Decode("", 62887);

        public static string str_ReadSchemeFilesForUpload = StringResolver.Decode("", 61271);

        public static string str_UploadFilesToServer = StringResolver.Decode("", 61760);

        public static string str_DownloadSchemeInfo = StringResolver.Decode("", 60185);

        public static string str_IncorrectInfoFile = StringResolver.Decode("", 62755);

        public static string str_DownloadFilesFromServer = StringResolver.Decode("", 61182);

        public static string str_SaveSchemeFiles = StringResolver.Decode("", 59768);

        public static string str_DeleteSchemeFiles = StringResolver.Decode("", 61343);

        public static string str_GetSchemeStructure = StringResolver.Decode("", 63603);

        public static string str_ReadSchemeFiles = StringResolver.Decode("", 57792);

        public static string str_ReadSyncFiles = StringResolver.Decode("", 61959);

        public static string str_CheckChanges = StringResolver.Decode("", 62987);

        public static string str_SynchronizeFiles = StringResolver.Decode("", 61567);

        public static string str_DeleteFilesFromServer = StringResolver.Decode("", 59959);

        public static string str_NewRevision = StringResolver.Decode("", 57348);

        public static string str_SaveFileToSync = StringResolver.Decode("", 63272);

        public static string str_DeleteFileFromSync = StringResolver.Decode("", 58380);

        public static string str_Completing = StringResolver.Decode("", 58306);

        /// <summary>
        /// The four str_SyncUnavailable messages are returned by IsSynchronizeAvailable.
        /// Synchronize turns them into exceptions.
        /// </summary>
        public static string str_SyncUnavailableByVersion = StringResolver.Decode("", 60685);

        public static string str_SyncUnavailableByOlderVersion = StringResolver.Decode("", 60890);

        public static string str_SyncUnavailableByKeyRev = StringResolver.Decode("", 61706);

        public static string str_SyncUnavailableByBackup = StringResolver.Decode("", 59603);

        /// <summary>
        /// Set once by either constructor. It is the key for every _itemsStorage call and every
        /// server request.
        /// </summary>
        internal Guid SchemeId;

        /// <summary>
        /// Null when the instance was built from a local AGScheme. DownloadWithoutSynchronization
        /// and Synchronize read and write its Header and Revision directly, so they need it to be
        /// set.
        /// </summary>
        internal SchemeInfo ServerSchemeInfo;

        /// <summary>
        /// Null when the instance was built from server info. DownloadWithoutSynchronization
        /// creates it, and Synchronize creates it when store info is available.
        /// </summary>
        internal AGScheme Scheme;

        private readonly ISchemeItemsStorage _itemsStorage;

        /// <summary>
        /// Server-side multilingual caption. It is only filled by the SchemeInfo constructor, and
        /// only when store info could be read.
        /// </summary>
        private readonly StoreMultiCaption _caption;

        /// <summary>
        /// Plain caption taken from the local scheme. It is only filled by the AGScheme
        /// constructor.
        /// </summary>
        private readonly string _freeCaption;

        /// <summary>
        /// UTF-8 text of the local info content. UploadToServer and AddKeyRevison send it through
        /// AddScheme. It stays null when the instance was built from server info or when no local
        /// info content exists.
        /// </summary>
        internal string SchemeContent;

        private readonly GlobalSettings _globalSettings;

        private DateTime? _serverLastModified;

        private DateTime? _localLastModified;

        internal bool HasServerInfo {
            get {
                return ServerSchemeInfo != null;
            }
        }

        internal bool HasScheme {
            get {
                return Scheme != null;
            }
        }

        /// <summary>
        /// Falls back in order: the server caption in the current language, then the local caption,
        /// then the Guid text. An instance with neither caption shows its SchemeId.
        /// </summary>
        public string Caption {
            get {
                if (_caption != null)
                    return _caption.get(string.Empty, _globalSettings.Lang);
                if (!string.IsNullOrEmpty(_freeCaption))
                    return _freeCaption;
                return SchemeId.ToString();
            }
        }

        public DateTime? ModifiedTimeOnServer {
            get { return _serverLastModified; }
            set { _serverLastModified = value; }
        }

        public DateTime? ModifiedTimeLocal {
            get { return _localLastModified; }
            set { _localLastModified = value; }
        }

        /// <summary>
        /// True only when server info is present and grants SchemeFullAccess with the value Yes.
        /// Any other right state gives false.
        /// </summary>
        internal bool CanEditScheme {
            get {
                return ServerSchemeInfo != null && ServerSchemeInfo.May(RightType.SchemeFullAccess) == RightStateAdvanced.Yes;
            }
        }

        /// <summary>
        /// Same pattern as CanEditScheme, but checks the SchemeItemsEdit right.
        /// </summary>
        internal bool CanEditItems {
            get {
                return ServerSchemeInfo != null && ServerSchemeInfo.May(RightType.SchemeItemsEdit) == RightStateAdvanced.Yes;
            }
        }

        /// <summary>
        /// Builds a synchronizer for a scheme known from the server. Caption and server
        /// modification time are only filled when GetSchemeStoreInfo returns a value; otherwise
        /// Caption falls back to the Guid text.
        /// </summary>
        public SchemesSynchronizer(SchemeInfo schemeInfo, GlobalSettings globalSettings, ISchemeItemsStorage schemeItemsStorage) {
            _itemsStorage = schemeItemsStorage;
            _globalSettings = globalSettings;

            ServerSchemeInfo = schemeInfo;
            SchemeId = schemeInfo.Id;

            if (schemeInfo.GetSchemeStoreInfo() is var schemeStoreInfo && schemeStoreInfo != null) {
                _caption = schemeStoreInfo.Caption;
                _serverLastModified = schemeStoreInfo.Modified.ToLocalTime();
            }
        }

        /// <summary>
        /// Builds a synchronizer for a locally stored scheme. When storage has no info content for
        /// the Guid, SchemeContent and ModifiedTimeLocal stay null.
        /// </summary>
        public SchemesSynchronizer(AGScheme agScheme, GlobalSettings globalSettings, ISchemeItemsStorage schemeItemsStorage) {
            _itemsStorage = schemeItemsStorage;
            _globalSettings = globalSettings;

            Scheme = agScheme;
            SchemeId = agScheme.GUID;
            _freeCaption = ((MultiCaption)agScheme).Caption;

            if (_itemsStorage.GetInfoContent(SchemeId) is var getInfoContent && getInfoContent != null) {
                // The same bytes are kept as text for later uploads and are also parsed to get the
                // local modification time.
                SchemeContent = Encoding.UTF8.GetString(getInfoContent);

                var schemeStoreInfo = SchemeStoreInfoHelper.CreateFrom(getInfoContent);
                _localLastModified = schemeStoreInfo.Modified.ToLocalTime();
            }
        }

        #region GetSchemeStructure

        /// <summary>
        /// Returns an empty string when a merge is allowed; otherwise it returns the reason. Checks
        /// run in order: local scheme present, server store info present, exact version match, a
        /// usable stored revision, then no newer server key revision. Any exception becomes its
        /// message, so the method itself never throws.
        /// </summary>
        public virtual String IsSynchronizeAvailable(ISchemeLoader schemeLoader) {
            try {
                if (Scheme == null)
                    return StringResolver.Decode("", 63728);

                var schemeStoreInfo = ServerSchemeInfo != null ? ServerSchemeInfo.GetSchemeStoreInfo() : null;
                if (schemeStoreInfo == null)
                    return StringResolver.Decode("", 59556);

                var currentAssemblyeVersion = Assembly.GetExecutingAssembly().GetName().Version;
                var schemeAssemblyVersion = Version.Parse(schemeStoreInfo.CreatedByVersion);
                // The versions must be exactly equal, because both directions are refused. For
                // example, a client at 2.1 with a scheme made by 2.0 gets the older-version
                // message, and with a scheme made by 2.2 it gets the version message.
                if (currentAssemblyeVersion < schemeAssemblyVersion)
                    return str_SyncUnavailableByVersion;
                if (currentAssemblyeVersion > schemeAssemblyVersion)
                    return str_SyncUnavailableByOlderVersion;

                var availableRevision = _itemsStorage.GetSchemeLastRevision(SchemeId);
                // A stored revision of -1 makes the method return the backup message instead of
                // comparing revisions.
                if (availableRevision == -1)
                    return str_SyncUnavailableByBackup;

                // Refuses the merge if the server has a key revision newer than the one stored
                // locally. For example, stored revision 5 and a server key revision 7 gives the
                // key-revision message, while a key revision at 5 or lower does not.
                var existKeyRev = schemeLoader.GetSchemeRevisions(SchemeId).Revisions
                    .FirstOrDefault(revision => revision.IsKeyRevision && revision.Revision > availableRevision);

                if (existKeyRev != null)
                    return str_SyncUnavailableByKeyRev;

                return string.Empty;
            } catch (Exception exception) {
                GlobalSettings.LogError(StringResolver.Decode("", 61168), exception);
                return exception.Message;
            }
        }

        #endregion

        #region Upload To Server

        /// <summary>
        /// Присоединение файлов к серверной схеме
        /// </summary>
        public virtual SchemeAccessResult UploadToServer(ISchemeLoader schemeLoader, Action<Int32, String> progress) {
            // Unlike AddKeyRevison, which opens the transaction at the server's last revision,
            // this passes 0.
            var task = schemeLoader.BeginTransaction(SchemeId, 0);
            GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 63357), Caption, SchemeId, schemeLoader.Host));

            progress?.Invoke(5, str_AddScheme);
            var add = task.AddScheme(SchemeContent);
            // Rolls back before any item is sent if the server refuses the scheme header, and
            // returns that refusal unchanged.
            if (add != SchemeAccessResult.Success) {
                task.Rollback();
                return add;
            }

            progress?.Invoke(10, str_ReadSchemeFilesForUpload);
            var items = _itemsStorage.GetSchemeItemsForUpload(SchemeId);

            progress?.Invoke(25, str_UploadFilesToServer);
            // Maps item progress into 25 to 90 with integer math. For example, 10 of 40 gives 25 +
            // 650 / 40 = 41.
            task.AddItems(items, (current, total) =>
                progress?.Invoke(25 + (65 * current) / total, str_UploadFilesToServer + StringResolver.Decode("", 60632) + current + StringResolver.Decode("", 60394) + total));
            var rc = task.Commit();

            progress?.Invoke(95, str_UploadFilesToServer);
            // After a successful commit, the baseline is cleared and rebuilt from the current
            // local info and exactly the items just uploaded, and revision 1 is stored. This makes
            // the next Synchronize see no differences.
            if (rc == SchemeAccessResult.Success) {
                _itemsStorage.DeleteSyncScheme(SchemeId);
                _itemsStorage.SaveSyncInfoContent(SchemeId, _itemsStorage.GetInfoContent(SchemeId));
                _itemsStorage.SaveSchemeItemsToSync(SchemeId, items);
                _itemsStorage.SaveSchemeLastRevision(SchemeId, 1);
            }

            else if (!_itemsStorage.ExistsSyncStorage(SchemeId)) {
                // On failure the baseline is only seeded when none exists yet, so an existing
                // baseline is never overwritten by a failed upload.
                _itemsStorage.SaveSyncInfoContent(SchemeId, _itemsStorage.GetInfoContent(SchemeId));
                _itemsStorage.SaveSchemeItemsToSync(SchemeId, items);
            }

            progress?.Invoke(100, str_Completing);
            return rc;
        }

        /// <summary>
        /// Uploads all local items as a key revision on top of the server's latest revision. On
        /// success the stored revision becomes that revision plus one; for example, 8 becomes 9.
        /// </summary>
        public virtual SchemeAccessResult AddKeyRevison(ISchemeLoader schemeLoader, Action<Int32, String> progress) {
            var semeData = schemeLoader.GetLastSchemeRevision(SchemeId);
            GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 58501), Caption, SchemeId, schemeLoader.Host));
            var task = schemeLoader.BeginTransaction(SchemeId, semeData.Revision);

            progress?.Invoke(5, str_AddScheme);
            // The extra true argument is the only difference from the AddScheme call in
            // UploadToServer.
            var add = task.AddScheme(SchemeContent, null, true);
            if (add != SchemeAccessResult.Success) {
                task.Rollback();
                return add;
            }

            progress?.Invoke(10, str_ReadSchemeFilesForUpload);
            var items = _itemsStorage.GetSchemeItemsForUpload(SchemeId);

            progress?.Invoke(25, str_UploadFilesToServer);
            task.AddItems(items, (current, total) =>
                progress?.Invoke(25 + (65 * current) / total, str_UploadFilesToServer + StringResolver.Decode("", 62662) + current + StringResolver.Decode("", 60570) + total));
            var rc = task.Commit();

            progress?.Invoke(95, str_UploadFilesToServer);
            if (rc == SchemeAccessResult.Success) {
                // Unlike UploadToServer, the baseline is not deleted first. The info and items are
                // saved over whatever baseline exists.
                _itemsStorage.SaveSyncInfoContent(SchemeId, _itemsStorage.GetInfoContent(SchemeId));
                _itemsStorage.SaveSchemeItemsToSync(SchemeId, items);
                GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 60692), semeData.Revision + 1));
                _itemsStorage.SaveSchemeLastRevision(SchemeId, semeData.Revision + 1);
            }

            else if (!_itemsStorage.ExistsSyncStorage(SchemeId)) {
                // As in UploadToServer, a failed commit only seeds a baseline when none exists
                // yet.
                _itemsStorage.SaveSyncInfoContent(SchemeId, _itemsStorage.GetInfoContent(SchemeId));
                _itemsStorage.SaveSchemeItemsToSync(SchemeId, items);
            }

            progress?.Invoke(100, str_Completing);
            return rc;
        }

        #endregion

        #region Download Without Sync

        /// <summary>
        /// Replaces the local copy and the baseline with the server's current items, dropping local
        /// changes. It returns an empty string on success or the incorrect-info message when the
        /// server header cannot be read. Cancellation through resetEvent is raised as an exception
        /// between steps.
        /// </summary>
        public virtual String DownloadWithoutSynchronization(ISchemeLoader schemeLoader, Action<Int32, String> progress,
            ManualResetEventSlim resetEvent = null) {
            GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 58182), Caption, SchemeId, schemeLoader.Host));

            progress?.Invoke(5, str_DownloadSchemeInfo);
            var serverResult = schemeLoader.GetLastSchemeRevision(SchemeId);
            // Only a successful reply refreshes the cached header and revision. Otherwise the
            // values already held in ServerSchemeInfo are used.
            if (serverResult.Result == SchemeAccessResult.Success) {
                ServerSchemeInfo.Header = serverResult.Header;
                ServerSchemeInfo.Revision = serverResult.Revision;
            }

            resetEvent.ThrowCancelIfSet();
            // A scheme known only from the server gets a local AGScheme named by its caption in
            // the current language. A parse failure or missing store info returns the
            // incorrect-info message instead of throwing.
            if (Scheme == null) {
                SchemeStoreInfo schemeStoreInfo;
                try {
                    schemeStoreInfo = ServerSchemeInfo.GetSchemeStoreInfo();
                }
                catch {
                    return str_IncorrectInfoFile;
                }

                if (schemeStoreInfo == null)
                    return str_IncorrectInfoFile;

                var caption = schemeStoreInfo.Caption.get(string.Empty, _globalSettings.Lang);
                Scheme = new AGScheme(caption, SchemeId) {
                    NewFormat = true,
                };
            }

            resetEvent.ThrowCancelIfSet();
            progress?.Invoke(15, str_DownloadFilesFromServer);
            // Download progress runs from 15 to 85. For example, 7 of 14 items gives 15 + 490 / 14
            // = 50.
            var items = schemeLoader.GetItems(ServerSchemeInfo, (current, total) => progress?.Invoke(15 + (70 * current) / total, str_DownloadFilesFromServer + StringResolver.Decode("", 57945) + current + StringResolver.Decode("", 61907) + total), resetEvent);
            // The header is stored as an extra items section with an empty parent Guid and
            // HeaderSectionId, so it is saved and restored together with the items.
            items.Add(new SchemeSection(Guid.Empty, HeaderSectionId, string.Empty, SectionType.Items, Encoding.UTF8.GetBytes(ServerSchemeInfo.Header)));

            progress?.Invoke(85, str_DeleteSchemeFiles);
            // Both stores are emptied before saving, so no file from the old local copy survives
            // the download.
            _itemsStorage.DeleteScheme(SchemeId);
            _itemsStorage.DeleteSyncScheme(SchemeId);

            progress?.Invoke(90, str_SaveSchemeFiles);
            _itemsStorage.SaveSchemeItems(SchemeId, items);

            progress?.Invoke(95, str_SaveFileToSync);
            // Local and baseline get the same item list, so a following Synchronize starts with no
            // local changes.
            _itemsStorage.SaveSchemeItemsToSync(SchemeId, items);

            // The stored revision becomes the one reported by the server, which later enables
            // IsSynchronizeAvailable's key-revision check.
            _itemsStorage.SaveSchemeLastRevision(SchemeId, serverResult.Revision);

            progress?.Invoke(100, str_Completing);
            return string.Empty;
        }

        #endregion



        #region Synchronize

        /// <summary>
        /// Three-way merge of server, local and baseline items. The two optional dictionaries let a
        /// retry reuse item lists already read from storage, and retries pass null for resetEvent.
        /// withUpload decides whether local changes are sent to the server or only the local side
        /// is updated. It returns a server access code; refusals from IsSynchronizeAvailable are
        /// thrown as exceptions.
        /// </summary>
        public virtual SchemeAccessResult Synchronize(ISchemeLoader schemeLoader, bool withUpload, Action<Int32, String> progress,
            Dictionary<Guid, IServerSyncItem> localSchemeItems = null, Dictionary<Guid, IServerSyncItem> syncSchemeItems = null,
            ManualResetEventSlim resetEvent = null) {
            GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 58225), withUpload ? StringResolver.Decode("", 61600) : StringResolver.Decode("", 58417), Caption, SchemeId, schemeLoader.Host));

            try {
                progress?.Invoke(5, str_DownloadSchemeInfo);
                var serverResult = schemeLoader.GetLastSchemeRevision(SchemeId);
                // Refreshes header and revision first, because the later transaction and revision
                // bookkeeping rely on these values.
                if (serverResult.Result == SchemeAccessResult.Success) {
                    ServerSchemeInfo.Header = serverResult.Header;
                    ServerSchemeInfo.Revision = serverResult.Revision;
                }

                // When the server has no readable store info, Scheme stays null, and the
                // availability check below then fails.
                if (Scheme == null) {
                    if (ServerSchemeInfo.GetSchemeStoreInfo() is var agSchemeStoreInfo && agSchemeStoreInfo != null) {
                        var caption = agSchemeStoreInfo.Caption.get(string.Empty, _globalSettings.Lang);
                        Scheme = new AGScheme(caption, SchemeId) {
                            NewFormat = true,
                        };
                    }
                }

                var canClearSync = IsSynchronizeAvailable(schemeLoader);
                // Any refusal text becomes an exception, so callers get the message through the
                // exception rather than as a result code.
                if (!string.IsNullOrEmpty(canClearSync))
                    throw new Exception(canClearSync);

                resetEvent.ThrowCancelIfSet();
                progress?.Invoke(0, str_GetSchemeStructure);
                // Server items are keyed by Guid. ToDictionary throws if the server structure
                // lists the same Guid twice.
                var serverItems = schemeLoader.GetSchemeStructure(ServerSchemeInfo, resetEvent)
                    .ToServerSchemeItemList()
                    .ToDictionary(serverSchemeItem => serverSchemeItem.Guid);
                GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 61597), serverItems.Count));

                progress?.Invoke(4, str_ReadSchemeFiles);
                // Storage is only read when the caller did not pass the dictionaries in, which
                // happens on the retry paths.
                localSchemeItems = localSchemeItems ?? _itemsStorage.GetLocalItems(SchemeId, true).ToDictionary(syncItem => syncItem.Guid);
                GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 59274), localSchemeItems.Count));
                progress?.Invoke(8, str_ReadSyncFiles);
                syncSchemeItems = syncSchemeItems ?? _itemsStorage.GetLocalSyncItems(SchemeId, true).ToDictionary(syncItem => syncItem.Guid);
                GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 60252), syncSchemeItems.Count));

                resetEvent.ThrowCancelIfSet();
                // Download decisions compare against the baseline when one exists. On a first
                // merge with an empty baseline, they compare against the local items instead.
                var localSchemeItumList = syncSchemeItems.Any() ? syncSchemeItems : localSchemeItems;
                progress?.Invoke(12, str_CheckChanges);
                var itemsForDownload = new List<ServerSchemeItem>();
                // Copies server rights onto the matching baseline or local item. An item is queued
                // for download when it is missing from the compared set or its hash differs, and
                // the user has SchemeItemEdit on it. For example, server hash A against baseline
                // hash B with edit rights is queued. The continue keeps each item from being
                // queued twice.
                foreach (var item in serverItems.Values) {
                    var file = localSchemeItumList.TryGetValue(item.Guid, out var item2) ? item2 : null;
                    if (file != null)
                        file.Rights = item.Rights;

                    if ((file == null) || file.Hash != item.Hash) {
                        if (item.ServerRights != null && item.ServerRights.May(RightType.SchemeItemEdit) == RightStateAdvanced.Yes) {
                            itemsForDownload.Add(item);
                            continue;
                        }
                    }

                    // Only when the baseline was used as the compared set, the item is also
                    // compared with the local copy. Users with item edit rights but without full
                    // access then get the server version of locally differing items.
                    if (ReferenceEquals(localSchemeItumList, syncSchemeItems)) {
                        var syncFile = localSchemeItems.TryGetValue(item.Guid, out var syncItem2) ? syncItem2 : null;
                        if ((syncFile == null) || syncFile.Hash != item.Hash) {
                            if (item.ServerRights != null && item.ServerRights.May(RightType.SchemeItemEdit) == RightStateAdvanced.Yes
                                                          && item.ServerRights.May(RightType.SchemeFullAccess) != RightStateAdvanced.Yes
                            ) {
                                itemsForDownload.Add(item);
                            }
                        }
                    }
                }

                resetEvent.ThrowCancelIfSet();
                progress?.Invoke(15, str_DownloadFilesFromServer);
                List<SchemeItem> downloadedItems = new List<SchemeItem>();
                if (itemsForDownload.Count > 0) {
                    GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 58626), itemsForDownload.Count));
                    // Only items carrying the CanRead flag are requested. Queued items without it
                    // are never fetched.
                    var itemsForDownloadFromServer = itemsForDownload.Where(serverSchemeItem => (serverSchemeItem.Rights & SchemeItemsRights.CanRead) == SchemeItemsRights.CanRead).ToList();

                    foreach (var item in itemsForDownloadFromServer) {
                        GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 57931), item));
                    }

                    // Download progress runs from 15 to 30. For example, 3 of 6 gives 15 + 45 / 6
                    // = 22.
                    downloadedItems = schemeLoader.GetItems(ServerSchemeInfo, itemsForDownloadFromServer.ToSchemeItemsList(), (current, total) =>
                            progress?.Invoke(15 + (15 * current) / total, str_DownloadFilesFromServer + StringResolver.Decode("", 58671) + current + StringResolver.Decode("", 63406) + total),
                        resetEvent);
                }

                ICollection<IServerSyncItem> syncDownloadedItems = downloadedItems.ToSchemeItemsList().ConvertToSyncElements();

                resetEvent.ThrowCancelIfSet();
                // One merge record per Guid. Each record holds the local, server and baseline
                // versions of that item, as far as they exist, for its own Synchronize call.
                var unproccessedItems = new Dictionary<Guid, IServerSyncItem>();
                foreach (var item in localSchemeItems.Values) {
                    var serverItem = serverItems.TryGetValue(item.Guid, out var serverItem2) ? serverItem2 : null;
                    // A local item gets a record when the server lacks it, or when its hash
                    // differs from the server and the user may edit it. Without a server item,
                    // rights are taken from the parents through GetParentsRights.
                    if (serverItem == null || (item.Hash != serverItem.Hash && serverItem.ServerRights != null &&
                                               serverItem.ServerRights.May(RightType.SchemeItemEdit) == RightStateAdvanced.Yes)) {
                        var newItem = item.CreateEmptyCopy();
                        // CreateEmptyCopy may return null, and such an item gets no record and is
                        // left untouched.
                        if (newItem != null) {
                            newItem.Rights = serverItem?.Rights ?? item.GetParentsRights(serverItems, localSchemeItems);
                            newItem.LocalItem = item;
                            unproccessedItems.Add(newItem.Guid, newItem);
                        }
                    }

                    else if (serverItem.ServerRights != null &&
                             serverItem.ServerRights.May(RightType.SchemeItemEdit) == RightStateAdvanced.Yes
                            && syncSchemeItems.TryGetValue(item.Guid, out var syncItem) && syncItem.Hash != item.Hash
                    ) {
                        var newItem = item.CreateEmptyCopy();
                        if (newItem != null) {
                            newItem.Rights = serverItem?.Rights ?? item.GetParentsRights(serverItems, localSchemeItems);
                            newItem.LocalItem = item;
                            unproccessedItems.Add(newItem.Guid, newItem);
                        }
                    }
                }

                // Downloaded items join existing records as the server side. Items without a
                // record get a server-only record, for example an item that is new on the server.
                foreach (var item in syncDownloadedItems) {
                    var syncTemp = unproccessedItems.TryGetValue(item.Guid, out var tt) ? tt : null;
                    if (syncTemp != null) {
                        syncTemp.ServerItem = item;
                        syncTemp.Rights = item.Rights;
                        continue;
                    }

                    {
                        syncTemp = item.CreateEmptyCopy();
                        if (syncTemp != null) {
                            syncTemp.ServerItem = item;
                            syncTemp.Rights = item.Rights;
                            unproccessedItems.Add(syncTemp.Guid, syncTemp);
                        }
                    }
                }

                // Baseline items fill the baseline side of existing records. If such a record has
                // no server side but the server structure still lists the Guid, the baseline item
                // stands in as the server side.
                foreach (var item in syncSchemeItems.Values) {
                    var syncTemp = unproccessedItems.TryGetValue(item.Guid, out var tt2) ? tt2 : null;
                    if (syncTemp != null) {
                        syncTemp.ServerSyncItem = item;
                        if (syncTemp.ServerItem == null) {
                            if ((serverItems.TryGetValue(item.Guid, out var tt1) ? tt1 : null) != null) {
                                syncTemp.ServerItem = item;
                            }
                        }

                        continue;
                    }

                    {
                        // A baseline item with no record and no local copy was removed locally. It
                        // gets a record with only the baseline side when the server also lacks it,
                        // and a record with the baseline item as the server side too when the
                        // server still has it.
                        var tt0 = localSchemeItems.TryGetValue(item.Guid, out var prew) ? prew : null;
                        var serverItem = serverItems.TryGetValue(item.Guid, out var ss) ? ss : null;

                        if (tt0 == null) {
                            syncTemp = item.CreateEmptyCopy();
                            if (syncTemp != null) {
                                if (serverItem == null) {
                                    syncTemp.ServerSyncItem = item;
                                    unproccessedItems.Add(syncTemp.Guid, syncTemp);
                                }

                                else {
                                    syncTemp.ServerSyncItem = item;
                                    syncTemp.ServerItem = item;
                                    syncTemp.Rights = item.Rights;
                                    unproccessedItems.Add(syncTemp.Guid, syncTemp);
                                }
                            }
                        }
                    }
                }

                resetEvent.ThrowCancelIfSet();

                // Only records whose Rights compare greater than CanRead run their own
                // Synchronize, which sets SyncType and SyncResult. Read-only records keep their
                // initial SyncResult.
                if (unproccessedItems.Any()) {
                    var index = 0;
                    var count = unproccessedItems.Count;

                    // The serializer is resolved once and shared by all records in this run.
                    var aGMessagePackSerializer = GetMessagePackSerializer();

                    GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 61138), unproccessedItems.Count));
                    foreach (var item in
                        unproccessedItems.Values
                            .Where(elementsStoreSync => elementsStoreSync.Rights > SchemeItemsRights.CanRead
                            )) {
                        // index++ inside the caption advances the counter once per processed
                        // record. Progress runs from 30 to 50; for example, record 3 of 12 gives
                        // 30 + 60 / 12 = 35.
                        progress?.Invoke(30 + (20 * index) / count, str_SynchronizeFiles + StringResolver.Decode("", 61178) + index++ + StringResolver.Decode("", 63147) + count);
                        item.Synchronize(_globalSettings, aGMessagePackSerializer);

                        GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 58686), item.FileName, item.SectionType, item.Rights, item.SyncType, item.SyncResult));
                    }
                }

                resetEvent.ThrowCancelIfSet();
                // The server, baseline and current local store infos are compared below. The code
                // allows the baseline one to be null, and then it treats the caption as changed
                // locally.
                var schemeStoreInfoServer = ServerSchemeInfo.GetSchemeStoreInfo();
                var schemeStoreInfoLocal = SchemeStoreInfoHelper.CreateFrom(_itemsStorage.GetSyncInfoContent(SchemeId));
                var schemeStoreInfoLocalCurrent = SchemeStoreInfoHelper.CreateFrom(_itemsStorage.GetInfoContent(SchemeId));

                var newSchemeStoreInfo = new SchemeStoreInfo();
                var infoIsChanged = false;

                // Version.Parse throws on a malformed version text, and that exception leaves
                // Synchronize.
                var localVersion = Version.Parse(schemeStoreInfoLocalCurrent.CreatedByVersion);
                var serverVersion = Version.Parse(schemeStoreInfoServer.CreatedByVersion);
                newSchemeStoreInfo.GUID = schemeStoreInfoLocalCurrent.GUID;
                newSchemeStoreInfo.Created = schemeStoreInfoLocalCurrent.Created;

                // The newer creator version wins and marks the info as changed. For example, local
                // 3.2 against server 3.1 keeps 3.2.
                if (localVersion != serverVersion) {
                    newSchemeStoreInfo.CreatedByVersion = localVersion > serverVersion
                        ? schemeStoreInfoLocalCurrent.CreatedByVersion
                        : schemeStoreInfoServer.CreatedByVersion;

                    infoIsChanged = true;
                }
                else {
                    newSchemeStoreInfo.CreatedByVersion = schemeStoreInfoLocalCurrent.CreatedByVersion;
                }

                var captionIsChanged = false;
                // When the captions differ, the server caption wins if the local caption still
                // equals the baseline; otherwise the local edit wins. captionIsChanged is set only
                // for a real local edit or a missing baseline, and that alone can start an upload.
                if (!schemeStoreInfoServer.Caption.settingsEquals(schemeStoreInfoLocalCurrent.Caption)) {
                    newSchemeStoreInfo.Caption = schemeStoreInfoLocal != null && schemeStoreInfoLocal.Caption.settingsEquals(schemeStoreInfoLocalCurrent.Caption)
                        ? schemeStoreInfoServer.Caption : schemeStoreInfoLocalCurrent.Caption;
                    infoIsChanged = true;
                    captionIsChanged = schemeStoreInfoLocal == null || !schemeStoreInfoLocal.Caption.settingsEquals(schemeStoreInfoLocalCurrent.Caption);
                }
                else {
                    newSchemeStoreInfo.Caption = schemeStoreInfoLocalCurrent.Caption;
                }

                // Starts from the server time. It is replaced by the current UTC time only when an
                // upload happens.
                newSchemeStoreInfo.Modified = schemeStoreInfoServer.Modified;

                // With no records and no header change, the code skips to the end, where the
                // rebuilt header is written to local and baseline info.
                if (unproccessedItems.Any() || infoIsChanged) {
                    var items = unproccessedItems.Values.ToList();

                    // If any top-level record (empty ParentGuid) has a delete flag, every
                    // top-level record with a delete flag is dropped. The merge therefore never
                    // deletes a root item anywhere.
                    if (items.Any(elementsStoreSync => elementsStoreSync.ParentGuid == Guid.Empty
                                                       && ((elementsStoreSync.SyncResult & SyncResult.DeleteFromServer) == SyncResult.DeleteFromServer
                                                           || (elementsStoreSync.SyncResult & SyncResult.DeleteFromLocal) == SyncResult.DeleteFromLocal
                                                           || (elementsStoreSync.SyncResult & SyncResult.DeleteFromSync) == SyncResult.DeleteFromSync))) {
                        items = items.Where(elementsStoreSync => elementsStoreSync.ParentGuid != Guid.Empty
                                                                 || !((elementsStoreSync.SyncResult & SyncResult.DeleteFromServer) == SyncResult.DeleteFromServer
                                                                      || (elementsStoreSync.SyncResult & SyncResult.DeleteFromLocal) == SyncResult.DeleteFromLocal
                                                                      || (elementsStoreSync.SyncResult & SyncResult.DeleteFromSync) == SyncResult.DeleteFromSync)).ToList();
                        GlobalSettings.LogInfo(StringResolver.Decode("", 60722));
                    }

                    // Each group deleted from both the baseline and the local copy is passed to
                    // SetDeleted together with the whole list of ElementsStoreSync records.
                    foreach (var groupSync in items.OfType<ElementsStoreSync>().Where(elementsStoreSync => elementsStoreSync.IsGroup
                                                                                                            && (elementsStoreSync.SyncResult & SyncResult.DeleteFromSync) == SyncResult.DeleteFromSync
                                                                                                            && (elementsStoreSync.SyncResult & SyncResult.DeleteFromLocal) == SyncResult.DeleteFromLocal).ToList()) {
                        items.OfType<ElementsStoreSync>().ToList().SetDeleted(groupSync);
                    }

                    // localItems holds the records to delete on the server, and localSaveItems
                    // holds the records to upload.
                    var localItems = items.Where(serverSchemeItem => (serverSchemeItem.SyncResult & SyncResult.DeleteFromServer) == SyncResult.DeleteFromServer).ConvertToSchemeItems();
                    var localSaveItems = items.Where(serverSchemeItem => (serverSchemeItem.SyncResult & SyncResult.SaveToServer) == SyncResult.SaveToServer).ConvertToSchemeItems();

                    if (withUpload) {
                        var isUpdateLocaleAndKeyRev = false;
                        // A server transaction is only opened when there is something to delete or
                        // upload, or the caption was edited locally.
                        if ((localItems.Any() || localSaveItems.Any()) || captionIsChanged) {
                            newSchemeStoreInfo.Modified = DateTime.UtcNow;
                            // The header carries the new Modified time, so the server and later
                            // local copies agree on it.
                            ServerSchemeInfo.Header = GetHeaderFromSchemeStoreInfo(newSchemeStoreInfo);

                            progress?.Invoke(50, str_DeleteFilesFromServer);
                            var task = schemeLoader.BeginTransaction(ServerSchemeInfo);
                            var serverAccessResutlt = SchemeAccessResult.Success;
                            try {
                                // The header goes to the server only when a baseline info existed.
                                if (schemeStoreInfoLocal != null)
                                    task.AddScheme(ServerSchemeInfo.Header);
                                // Deletions run before uploads. Their progress runs from 50 to 55.
                                if (localItems.Any())
                                    serverAccessResutlt = task.DeleteItems(localItems, (current, total) => progress?.Invoke(50 + (5 * current) / total, str_DeleteFilesFromServer + StringResolver.Decode("", 57499) + current + StringResolver.Decode("", 61756) + total), resetEvent).Result;

                                // Access refusals roll back and return at once. Changed sets the
                                // flag, so nothing is committed and the merge is retried against
                                // the newer revision below.
                                switch (serverAccessResutlt) {
                                    case SchemeAccessResult.AccessDenied:
                                    case SchemeAccessResult.SchemeIsNotInLibrary:
                                    case SchemeAccessResult.KeyRevisonAccessDenied:
                                        task.Rollback();
                                        return serverAccessResutlt;

                                    case SchemeAccessResult.Changed:
                                        isUpdateLocaleAndKeyRev = true;
                                        break;
                                    case SchemeAccessResult.Success: {
                                        GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 60526), localItems.Count));
                                        progress?.Invoke(55, str_UploadFilesToServer);
                                        serverAccessResutlt = SchemeAccessResult.Success;
                                        // Upload progress runs from 55 to 85. For example, 2 of 4
                                        // gives 55 + 60 / 4 = 70.
                                        if (localSaveItems.Any())
                                            serverAccessResutlt = task.AddItems(localSaveItems, (current, total) => progress?.Invoke(55 + (30 * current) / total, str_UploadFilesToServer + StringResolver.Decode("", 57380) + current + StringResolver.Decode("", 58176) + total), resetEvent).Result;
                                        switch (serverAccessResutlt) {
                                            case SchemeAccessResult.AccessDenied:
                                            case SchemeAccessResult.SchemeIsNotInLibrary:
                                            case SchemeAccessResult.KeyRevisonAccessDenied:
                                                task.Rollback();
                                                return serverAccessResutlt;
                                            case SchemeAccessResult.Changed:
                                                isUpdateLocaleAndKeyRev = true;
                                                break;
                                            case SchemeAccessResult.Success: {
                                                GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 62739), localSaveItems.Count));
                                                // The commit result is checked the same way as the
                                                // delete and upload results.
                                                serverAccessResutlt = task.Commit();
                                                switch (serverAccessResutlt) {
                                                    case SchemeAccessResult.AccessDenied:
                                                    case SchemeAccessResult.SchemeIsNotInLibrary:
                                                    case SchemeAccessResult.KeyRevisonAccessDenied:
                                                        task.Rollback();
                                                        return serverAccessResutlt;
                                                    case SchemeAccessResult.Changed:
                                                        isUpdateLocaleAndKeyRev = true;
                                                        break;
                                                }

                                                break;
                                            }
                                        }

                                        break;
                                    }
                                }

                                // Only a commit made a new revision
                                if (!isUpdateLocaleAndKeyRev) {
                                    GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 63039), serverResult.Revision + 1));
                                    // Computed from the revision fetched at the start. For
                                    // example, 12 becomes 13.
                                    _itemsStorage.SaveSchemeLastRevision(SchemeId, serverResult.Revision + 1);
                                }
                            }
                            catch (OperationCanceledException) {
                                // A cancellation rolls back the open transaction and is rethrown,
                                // so the caller sees the cancellation.
                                task.Rollback();
                                throw;
                            }
                        }

                        // Checked directly here so a cancellation requested during the server work
                        // stops the method before local storage changes.
                        if (resetEvent != null && resetEvent.IsSet)
                            throw new OperationCanceledException();

                        // After a successful or skipped upload, storage is updated in this order:
                        // baseline info, baseline saves, baseline deletes, local info, local
                        // saves, local deletes, then a backup.
                        if (!isUpdateLocaleAndKeyRev) {
                            ServerSchemeInfo.Header = GetHeaderFromSchemeStoreInfo(newSchemeStoreInfo);

                            progress?.Invoke(85, str_SaveFileToSync);
                            _itemsStorage.SaveSyncInfoContent(SchemeId, Encoding.UTF8.GetBytes(ServerSchemeInfo.Header));
                            // withoutIdentyToServer is true only on this upload path. The
                            // no-upload path passes false.
                            _itemsStorage.SaveSchemeItemsToSync(SchemeId, items.Where(serverSchemeItem =>
                                    (serverSchemeItem.SyncResult & SyncResult.SaveToSync) == SyncResult.SaveToSync),
                                withoutIdentyToServer: true);

                            progress?.Invoke(90, str_DeleteFileFromSync);
                            _itemsStorage.DeleteSyncSchemeItems(SchemeId, items.Where(serverSchemeItem =>
                                (serverSchemeItem.SyncResult & SyncResult.DeleteFromSync) == SyncResult.DeleteFromSync));

                            progress?.Invoke(95, str_SaveSchemeFiles);
                            _itemsStorage.SaveInfoContent(SchemeId, Encoding.UTF8.GetBytes(ServerSchemeInfo.Header));
                            {
                                var localSave = items.Where(serverSchemeItem =>
                                        (serverSchemeItem.SyncResult & SyncResult.SaveToLocal) == SyncResult.SaveToLocal)
                                    .ToList();

                                {
                                    GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 63571), localSave.Count));
                                    _itemsStorage.SaveSchemeItems(SchemeId, localSave);
                                }
                            }

                            {
                                var localDelete = items.Where(serverSchemeItem =>
                                        (serverSchemeItem.SyncResult & SyncResult.DeleteFromLocal) == SyncResult.DeleteFromLocal)
                                    .ToList();

                                {
                                    GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 62820), localDelete.Count));
                                    progress?.Invoke(96, str_DeleteSchemeFiles);
                                    _itemsStorage.DeleteSchemeItems(SchemeId, localDelete);
                                }
                            }

                            // A backup of the scheme is saved after the local files change.
                            SchemeBackup.Save(Scheme.GUID, false);
                            progress?.Invoke(100, str_Completing);
                            return SchemeAccessResult.Success;
                        }

                        // The server moved on during the transaction, so the latest revision is
                        // fetched and the whole merge restarts with the cached local and baseline
                        // dictionaries. If that fetch fails, its code is returned.
                        progress?.Invoke(90, str_NewRevision);
                        serverResult = schemeLoader.GetLastSchemeRevision(SchemeId);
                        if (serverResult.Result == SchemeAccessResult.Success) {
                            ServerSchemeInfo.Revision = serverResult.Revision;
                            return Synchronize(schemeLoader, withUpload, progress, localSchemeItems, syncSchemeItems, null);
                        }

                        progress?.Invoke(100, str_Completing);
                        return serverResult.Result;
                    }

                    // Without upload, only baseline and local storage change, and server-side
                    // flags such as SaveToServer are not acted on.
                    progress?.Invoke(50, str_SaveFileToSync);
                    _itemsStorage.SaveSyncInfoContent(SchemeId, Encoding.UTF8.GetBytes(ServerSchemeInfo.Header));
                    _itemsStorage.SaveSchemeItemsToSync(SchemeId, items.Where(serverSchemeItem =>
                        (serverSchemeItem.SyncResult & SyncResult.SaveToSync) == SyncResult.SaveToSync), false);

                    progress?.Invoke(60, str_DeleteFileFromSync);
                    // On this path, baseline entries are removed for records with no server side,
                    // rather than for records flagged DeleteFromSync.
                    _itemsStorage.DeleteSyncSchemeItems(SchemeId, items.Where(serverSchemeItem =>
                        serverSchemeItem.ServerItem == null));

                    progress?.Invoke(70, str_SaveSchemeFiles);
                    // The header carries the server's Modified time, because nothing was sent.
                    ServerSchemeInfo.Header = GetHeaderFromSchemeStoreInfo(newSchemeStoreInfo);
                    _itemsStorage.SaveInfoContent(SchemeId, Encoding.UTF8.GetBytes(ServerSchemeInfo.Header));

                    {
                        var localSave = items.Where(serverSchemeItem =>
                                (serverSchemeItem.SyncResult & SyncResult.SaveToLocal) == SyncResult.SaveToLocal)
                            .ToList();
                        GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 63571), localSave.Count));
                        _itemsStorage.SaveSchemeItems(SchemeId, localSave);
                    }

                    {
                        var localDelete = items.Where(serverSchemeItem =>
                                (serverSchemeItem.SyncResult & SyncResult.DeleteFromLocal) == SyncResult.DeleteFromLocal)
                            .ToList();
                        GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 62820), localDelete.Count));
                        progress?.Invoke(80, str_DeleteSchemeFiles);
                        _itemsStorage.DeleteSchemeItems(SchemeId, localDelete);
                    }

                    SchemeBackup.Save(Scheme.GUID, false);
                    progress?.Invoke(100, str_Completing);
                    GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 61610), serverResult.Revision));
                    // The stored revision equals the server's, since no new revision was created.
                    _itemsStorage.SaveSchemeLastRevision(SchemeId, serverResult.Revision);
                    return SchemeAccessResult.Success;
                }

                // Nothing to merge: the rebuilt header is still written to both local and baseline
                // info, so version and caption stay aligned.
                ServerSchemeInfo.Header = GetHeaderFromSchemeStoreInfo(newSchemeStoreInfo);
                {
                    var schemeInfoContentByte = Encoding.UTF8.GetBytes(ServerSchemeInfo.Header);
                    _itemsStorage.SaveInfoContent(SchemeId, schemeInfoContentByte);
                    _itemsStorage.SaveSyncInfoContent(SchemeId, schemeInfoContentByte);
                    progress?.Invoke(100, str_Completing);
                    return SchemeAccessResult.Success;
                }
            }
            catch (BeginTransactionException exception) {
                // A transaction refused as Changed leads to the same refetch-and-retry as a
                // Changed result. Other errors, and a failed refetch, are rethrown.
                if (exception.AccessResult == SchemeAccessResult.Changed) {
                    var lastRevision = schemeLoader.GetLastSchemeRevision(SchemeId);
                    if (lastRevision.Result == SchemeAccessResult.Success) {
                        ServerSchemeInfo.Revision = lastRevision.Revision;
                        return Synchronize(schemeLoader, withUpload, progress, localSchemeItems, syncSchemeItems, null);
                    }
                }

                throw;
            }
        }

        /// <summary>
        /// False without server info. Otherwise the loader decides.
        /// </summary>
        internal bool HasFullAccess(ISchemeLoader schemeLoader) {
            return ServerSchemeInfo != null && schemeLoader.HasFullAccessRights(ServerSchemeInfo);
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Resolves the settings serializer from the DryIoc container in its current scope on every
        /// call. Synchronize calls it once per run.
        /// </summary>
        public virtual IElementSettingsSerializer GetMessagePackSerializer() {
            return GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IElementSettingsSerializer>();
        }

        /// <summary>
        /// Serializes the store info to XML with the global SharpSerializer settings and returns it
        /// as UTF-8 text. Any failure is replaced by a new exception with a fixed message, and the
        /// original exception is not attached to it.
        /// </summary>
        protected static String GetHeaderFromSchemeStoreInfo(SchemeStoreInfo schemeStoreInfo) {
            var serializer = new SharpSerializer(GlobalSettings.serializerXmlSettings);
            try {
                using (var memoryStream = new MemoryStream()) {
                    serializer.Serialize(schemeStoreInfo, memoryStream);
                    var bytes = memoryStream.ToArray();
                    return Encoding.UTF8.GetString(bytes);
                }
            }
            catch {
                throw new System.Exception(StringResolver.Decode("", 58815));
            }
        }

        #endregion
    }
}
