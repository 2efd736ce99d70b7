/*
 * Keeps one scheme in step between a server and the local scheme store, which holds a working copy
 * and a separate sync copy recording the last state agreed with the server. A scheme that exists
 * only locally can be uploaded whole, and a server scheme can be downloaded whole, replacing both
 * local copies. Synchronize does a three-way merge: it compares the server structure, the working
 * copy and the sync copy by item Guid and hash, builds one IServerSyncItem per affected item, and
 * lets each item set its SyncResult flags. It then applies those flags through a server
 * transaction plus local writes, or through local writes only. ServerSchemeInfo (header and
 * revision), LocalScheme and the storage are shared by every method; progress is reported as a
 * percentage with a message, and a ManualResetEventSlim serves as the cancel signal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DevExpress.XtraTreeList.Nodes;
using AGInterfaces;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.UI.SchemeRecovery;
using DryIoc;
using Polenter.Serialization;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Exceptions;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;
using AutoGRAPHShell.Helpers;
using AutoGRAPHShell.Classes;
using System.IO;
using System.Text;
using System.Reflection;
using ServerProtocol;
using AutoGRAPHShell.Extenders;
using SchemeItemsRights = ServerProtocol.Universal.Version5.SchemeItems.SchemeItemsRights;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public partial class SchemesSynchronizer
    {
        #region Constants

        /// <summary>
        /// Fixed section identifiers; SchemeSectionId tags the scheme header section that
        /// DownloadWithoutSynchronization appends to the downloaded items, so the header is saved
        /// along with them.
        /// </summary>
        internal static readonly Guid InfoSectionId = Guid.Parse("84fdd5bb-a048-416d-ab02-8f8fe93e3bfd");
        internal static readonly Guid SyncSectionId = Guid.Parse("d10b2187-0302-41ab-8716-a5982e77c7af");
        internal static readonly Guid SchemeSectionId = Guid.Parse("c43e549a-ae5f-48d9-bda9-abdebc2feac3");

        #endregion

        /// <summary>
        /// Progress captions and refusal messages. They are public, static and writable, so their
        /// text can be set before any synchronizer runs; IsSynchronizeAvailable returns some of
        /// them as its refusal result.
        /// </summary>
        public static string
            str_AddScheme                       = "",
            str_ReadSchemeFilesForUpload        = "",
            str_UploadFilesToServer             = "",
            str_DownloadSchemeInfo              = "",
            str_IncorrectInfoFile               = "",
            str_DownloadFilesFromServer         = "",
            str_SaveSchemeFiles                 = "",
            str_DeleteSchemeFiles               = "",
            str_GetSchemeStructure              = "",
            str_ReadSchemeFiles                 = "",
            str_ReadSyncFiles                   = "",
            str_CheckChanges                    = "",
            str_SynchronizeFiles                = "",
            str_DeleteFilesFromServer           = "",
            str_NewRevision                     = "",
            str_SaveFileToSync                  = "",
            str_DeleteFileFromSync              = "",
            str_Completing                      = "",
            str_SyncUnavailableByVersion        = "",
            str_SyncUnavailableByOlderVersion   = "",
            str_SyncUnavailableByKeyRev         = "",
            str_SyncUnavailableByBackup         = "";

        internal bool HasServerInfo { get { return ServerSchemeInfo != null; } }

        internal bool HasLocalScheme { get { return LocalScheme != null; } }

        /// <summary>
        /// Taken from whichever constructor input is used, and used as the key for every storage
        /// and loader call.
        /// </summary>
        internal Guid SchemeGuid;

        /// <summary>
        /// Set only by the server-info constructor; DownloadWithoutSynchronization and Synchronize
        /// overwrite its Header and Revision with the latest server values.
        /// </summary>
        internal SchemeInfo ServerSchemeInfo;

        /// <summary>
        /// Set by the local-scheme constructor, or created from the server caption when a download
        /// or synchronization runs without one.
        /// </summary>
        internal AGScheme LocalScheme;

        /// <summary>
        /// Local caption, filled only by the local-scheme constructor.
        /// </summary>
        private readonly String mSchemeCaption;

        private readonly ISchemeItemsStorage _schemeItemsStorage;

        /// <summary>
        /// Multi-language caption read from the server store info, filled only by the server-info
        /// constructor.
        /// </summary>
        private readonly StoreMultiCaption _schemeCaption;

        /// <summary>
        /// UTF-8 text of the local info content; UploadToServer sends it as the scheme header in
        /// AddScheme.
        /// </summary>
        internal string LocalInfoText;

        private readonly GlobalSettings globalSettings;

        /// <summary>
        /// Prefers the server multi-language caption in the current language. Without it, the local
        /// caption is used, and an empty local caption falls back to the Guid text, so a local
        /// scheme with no caption shows as its Guid.
        /// </summary>
        public string Caption
        {
            get
            {
                if (this._schemeCaption == null)
                    return String.IsNullOrEmpty(this.mSchemeCaption) ? this.SchemeGuid.ToString() : this.mSchemeCaption;

                return this._schemeCaption.Get(string.Empty, globalSettings.Lang);
            }
        }

        /// <summary>
        /// Server modification time, converted to local time, known only when the server store info
        /// could be read.
        /// </summary>
        public DateTime? ModifiedTimeOnServer { get; set; }

        /// <summary>
        /// Local modification time, converted to local time from the local info content.
        /// </summary>
        public DateTime? ModifiedTimeLocal { get; set; }

        /// <summary>
        /// True when server info exists and May(RightType.Edit) returns anything other than
        /// RightType.None.
        /// </summary>
        internal bool CanReadServerScheme
        {
            get
            {
                return 
                    this.ServerSchemeInfo != null && 
                    this.ServerSchemeInfo.May(RightType.Edit) != RightType.None;
            }
        }

        /// <summary>
        /// True when server info exists and May(RightType.Delete) returns anything other than
        /// RightType.None.
        /// </summary>
        internal bool CanModifyServerScheme
        {
            get
            {
                return
                    this.ServerSchemeInfo != null &&
                    this.ServerSchemeInfo.May(RightType.Delete) != RightType.None;
            }
        }

        /// <summary>
        /// Builds a synchronizer for a scheme known from the server; the caption and server
        /// modification time are filled only when store info can be read from the scheme info.
        /// </summary>
        public SchemesSynchronizer(SchemeInfo schemeInfo, GlobalSettings globalSettings, ISchemeItemsStorage schemeItemsStorage)
        {
            this._schemeItemsStorage = schemeItemsStorage;

            this.globalSettings = globalSettings;

            this.ServerSchemeInfo = schemeInfo;

            this.SchemeGuid = schemeInfo.Id;

            SchemeStoreInfo schemeStoreInfo = schemeInfo.GetSchemeStoreInfo();

            if (schemeStoreInfo != null)
            {
                this._schemeCaption = schemeStoreInfo.Caption;
                ModifiedTimeOnServer = schemeStoreInfo.Modified.ToLocalTime();
            }
        }

        /// <summary>
        /// Builds a synchronizer for a local scheme; ServerSchemeInfo stays null here. When the
        /// store has info content, its raw UTF-8 text is kept for upload and its Modified time
        /// becomes ModifiedTimeLocal.
        /// </summary>
        public SchemesSynchronizer(AGScheme agScheme, GlobalSettings globalSettings, ISchemeItemsStorage schemeItemsStorage)
        {
            this._schemeItemsStorage = schemeItemsStorage;

            this.globalSettings = globalSettings;

            this.LocalScheme = agScheme;

            this.SchemeGuid = agScheme.GUID;

            this.mSchemeCaption = agScheme.Caption;

            byte[] sch_Info = _schemeItemsStorage.GetInfoContent(this.SchemeGuid);
            
            if (sch_Info != null)
            {
                LocalInfoText = Encoding.UTF8.GetString(sch_Info);
                SchemeStoreInfo schemeStoreInfo = SchemeStoreInfoHelper.CreateFrom(sch_Info);
                var modified = schemeStoreInfo.Modified;
                ModifiedTimeLocal = modified.ToLocalTime();
            }
        }

        /// <summary>
        /// Returns an empty string when synchronization may go ahead and a refusal message
        /// otherwise; Synchronize throws any non-empty result. Without a local scheme, server info
        /// or server store info, no check applies and the result is empty.
        /// </summary>
        public virtual String IsSynchronizeAvailable(ISchemeLoader schemeLoader)
        {
            try
            {
                if (LocalScheme == null)
                {
                    return "";
                }

                if (ServerSchemeInfo == null)
                {
                    return "";
                }

                var schemeStoreInfo = ServerSchemeInfo.GetSchemeStoreInfo();
                if (schemeStoreInfo == null)
                {
                    return "";
                }

                // The running assembly version must equal the scheme's CreatedByVersion exactly:
                // with app 2.1 and scheme 2.2 the first message is returned, with app 2.2 and
                // scheme 2.1 the second.
                var versionApp = Assembly.GetExecutingAssembly().GetName().Version;
                var versionScheme = Version.Parse(schemeStoreInfo.CreatedByVersion);
                if (versionApp < versionScheme)
                {
                    return str_SyncUnavailableByVersion;
                }
                if(versionApp > versionScheme)
                {
                    return str_SyncUnavailableByOlderVersion;
                }

                // A stored last revision of -1 is treated as a scheme restored from backup, which
                // may not be synchronized.
                var keySchemeRevision = _schemeItemsStorage.GetSchemeLastRevision(SchemeGuid);

                if (keySchemeRevision == -1)
                {
                    return str_SyncUnavailableByBackup;
                }

                var scRevisions = schemeLoader.GetSchemeRevisions(SchemeGuid);
                // Refuses when the server holds any key revision newer than the last revision
                // stored locally: stored 5 with a key revision 7 is refused, but a key revision 4
                // is not.
                var lastKey = scRevisions.Revisions.FirstOrDefault(i => i.IsKeyRevision && i.Revision > keySchemeRevision);
                if (lastKey != null)
                {
                    return str_SyncUnavailableByKeyRev;
                }

                string res = string.Empty; ;

                return  res;
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError("", ex);
                return ex.Message;
            }
        }
        
        /// <summary>
        /// Creates the scheme on the server in one transaction: the header comes first, then all
        /// local items, then the commit; a failed AddScheme rolls back and returns at once.
        /// </summary>
        public virtual SchemeAccessResult UploadToServer(ISchemeLoader schemeLoader, Action<int, string> progress)
        {
            GlobalSettings.LogInfo($"Create scheme {this.Caption} on server {SchemeGuid.ToString()} on {schemeLoader.Host}");

            ISchemeTransaction schemeTransaction = schemeLoader.BeginTransaction(SchemeGuid);

            progress?.Invoke(5, str_AddScheme);
            var addSchemeResult = schemeTransaction.AddScheme(LocalInfoText);

            if (addSchemeResult != SchemeAccessResult.OK)
            {
                schemeTransaction.Rollback();
                return addSchemeResult;
            }

            progress?.Invoke(10, str_ReadSchemeFilesForUpload);
            var sfList = _schemeItemsStorage.GetSchemeItemsForUpload(SchemeGuid);

            // Maps upload progress onto 25–90 percent; for 10 of 40 items it reports 25 + 650 / 40
            // = 41 with integer division.
            void OnProgressAddSchemeItems(int arg1, int arg2)
            {
                progress?.Invoke(25 + 65 * arg1 / arg2, str_UploadFilesToServer + " (" + arg1.ToString() + "/" + arg2.ToString());
            }

            progress?.Invoke(25, str_UploadFilesToServer);
            schemeTransaction.AddItems(sfList, OnProgressAddSchemeItems);

            var addResult = schemeTransaction.Commit();
            progress?.Invoke(95, str_UploadFilesToServer);

            // After a successful commit, the sync copy is rebuilt from exactly what was uploaded,
            // and the stored revision becomes 1 as the first server revision.
            if (addResult == SchemeAccessResult.OK)
            {
                _schemeItemsStorage.DeleteSyncScheme(SchemeGuid);
                _schemeItemsStorage.SaveSyncInfoContent(SchemeGuid, _schemeItemsStorage.GetInfoContent(SchemeGuid));
                _schemeItemsStorage.SaveSchemeItemsToSync(SchemeGuid, sfList);
                _schemeItemsStorage.SaveSchemeLastRevision(SchemeGuid, 1);
            }
            else
            {
                // After a failed commit, a sync copy is seeded from the upload set only if none
                // exists yet, so an existing sync baseline is left untouched.
                if (!_schemeItemsStorage.ExistsSyncStorage(SchemeGuid))
                {
                    _schemeItemsStorage.SaveSyncInfoContent(SchemeGuid, _schemeItemsStorage.GetInfoContent(SchemeGuid));
                    _schemeItemsStorage.SaveSchemeItemsToSync(SchemeGuid, sfList);
                }
            }

            progress?.Invoke(100, str_Completing);

            return addResult;
        }

        /// <summary>
        /// Replaces both local copies with the full server scheme, with no merging. It returns an
        /// empty string on success or str_IncorrectInfoFile when the server info cannot yield store
        /// info.
        /// </summary>
        public virtual String DownloadWithoutSynchronization(ISchemeLoader schemeLoader, Action<int, string> progress = null,
            ManualResetEventSlim resetEvent = null)
        {
            GlobalSettings.LogInfo(
                $"Start download scheme {this.Caption} without synchronization {SchemeGuid.ToString()} on {schemeLoader.Host}");

            // Получаем инфу подгружаем
            progress?.Invoke(5, str_DownloadSchemeInfo);
            // Header and revision are refreshed only when the server answers OK; otherwise the
            // values already held are used.
            var loadResult = schemeLoader.GetLastSchemeRevision(SchemeGuid);
            if (loadResult.Result == SchemeAccessResult.OK)
            {
                ServerSchemeInfo.Header = loadResult.Header;
                ServerSchemeInfo.Revision = loadResult.Revision;
            }

            resetEvent.ThrowCancelIfSet();
            
            // пробуем получить инфу о схеме из инфо-файла
            if (this.LocalScheme == null)
            {
                SchemeStoreInfo info;
                try
                {
                    info = ServerSchemeInfo.GetSchemeStoreInfo();
                }
                catch
                {
                    return str_IncorrectInfoFile;
                }

                if (info == null)
                {
                    return str_IncorrectInfoFile;
                }

                var name = info.Caption.Get(string.Empty, globalSettings.Lang);
                LocalScheme = new AGScheme(name, SchemeGuid)
                {
                    NewFormat = true
                };
            }

            resetEvent.ThrowCancelIfSet();
            
            // грузим с сервера все файлы
            progress?.Invoke(15, str_DownloadFilesFromServer);
            // Downloads every item and maps progress onto 15–85 percent.
            List<SchemeItem> serverItems =
                schemeLoader.GetItems(ServerSchemeInfo, (pr, maxpr) =>
                    {
                        progress?.Invoke(15 + 70 * pr / maxpr, str_DownloadFilesFromServer +
                                                               " (" + pr.ToString() + "/" + maxpr.ToString());
                    },
                    resetEvent);

            // The header itself is stored as an extra scheme-file section under SchemeSectionId.
            serverItems.Add(new SchemeSection(Guid.Empty, SchemeSectionId, string.Empty, SectionType.SchemeFile,
                Encoding.UTF8.GetBytes(ServerSchemeInfo.Header)));

            // Удаляем старую схему
            progress?.Invoke(85, str_DeleteSchemeFiles);
            // Both copies are cleared first, so items deleted on the server do not survive the
            // download.
            _schemeItemsStorage.DeleteScheme(SchemeGuid);
            _schemeItemsStorage.DeleteSyncScheme(SchemeGuid);

            // грузим в локальную схему на диске
            progress?.Invoke(90, str_SaveSchemeFiles);
            // Saving the same items to the working copy and the sync copy, with the server
            // revision, leaves the next Synchronize with no local changes to report.
            _schemeItemsStorage.SaveSchemeItems(SchemeGuid, serverItems);

            progress?.Invoke(95, str_SaveFileToSync);
            _schemeItemsStorage.SaveSchemeItemsToSync(SchemeGuid, serverItems);
            _schemeItemsStorage.SaveSchemeLastRevision(SchemeGuid, loadResult.Revision);

            progress?.Invoke(100, str_Completing);

            return string.Empty;
        }
        
        /// <summary>
        /// Three-way merge of server, working copy and sync copy. The two item dictionaries can be
        /// passed in so a retry reuses the hashes already computed. Returns a server access result;
        /// refusals from IsSynchronizeAvailable and cancellations propagate as exceptions.
        /// </summary>
        public virtual SchemeAccessResult Synchronize(ISchemeLoader schemeLoader, bool withUpload, Action<int, string> progress,
            Dictionary<Guid, IServerSyncItem> localSchemeItems = null,
            Dictionary<Guid, IServerSyncItem> syncSchemeItems = null, 
            ManualResetEventSlim resetEvent = null)
        {
            #region Download changes from server

            GlobalSettings.LogInfo(
                $"Start synchronize scheme {this.Caption} {SchemeGuid.ToString()} {(withUpload ? "with upload " : "")}on {schemeLoader.Host}");
            try
            {
                // Получаем инфу подгружаем
                progress?.Invoke(5, str_DownloadSchemeInfo);
                // Latest header and revision; loadResult.Revision is later the base for the
                // revision stored after the merge.
                var loadResult = schemeLoader.GetLastSchemeRevision(SchemeGuid);
                if (loadResult.Result == SchemeAccessResult.OK)
                {
                    ServerSchemeInfo.Header = loadResult.Header;
                    ServerSchemeInfo.Revision = loadResult.Revision;
                }

                #region Create new local scheme instance

                if (LocalScheme == null)
                {
                    //схема еще не синхронизирована - создаем инстанс

                    var ssi = ServerSchemeInfo.GetSchemeStoreInfo();

                    if (ssi != null)
                    {
                        var name = ssi.Caption.Get(string.Empty, globalSettings.Lang);
                        LocalScheme = new AGScheme(name, SchemeGuid)
                        {
                            NewFormat = true
                        };
                    }
                }

                #endregion Create new local scheme instance

                //зпускаем синхронизацию файлов
                var sav = IsSynchronizeAvailable(schemeLoader);
                if (!string.IsNullOrEmpty(sav))
                {
                    throw new Exception(sav);
                }

                // отменяем синхронизацию, если произошел CancelException 
                resetEvent.ThrowCancelIfSet();
                
                //получаем структуру схемы
                progress?.Invoke(0, str_GetSchemeStructure);
                // Server structure keyed by Guid; ToDictionary throws if the server reports the
                // same Guid twice.
                Dictionary<Guid, ServerSchemeItem> serverSchemeItems =
                    schemeLoader.GetSchemeStructure(ServerSchemeInfo, resetEvent).ToServerSchemeItemList().ToDictionary(i => i.Guid);

                GlobalSettings.LogInfo($"Download structure with {serverSchemeItems.Count} items");

                progress?.Invoke(4, str_ReadSchemeFiles);

                // get local items by datetime
                if (localSchemeItems == null)
                {
                    localSchemeItems = _schemeItemsStorage.GetLocalItems(SchemeGuid, true).ToDictionary(i => i.Guid);
                }

                GlobalSettings.LogInfo($"Calculate hash of {localSchemeItems.Count} local files");

                progress?.Invoke(8, str_ReadSyncFiles);

                // Get local sync items by datetime
                if (syncSchemeItems == null)
                {
                    syncSchemeItems = _schemeItemsStorage.GetLocalSyncItems(SchemeGuid, true).ToDictionary(i => i.Guid);
                }

                GlobalSettings.LogInfo($"Calculate hash of {syncSchemeItems.Count} sync files");

                // отменяем синхронизацию, если произошел CancelException 
                resetEvent.ThrowCancelIfSet();
                // The sync copy is the baseline when it has any items; otherwise the working copy
                // is, as for a scheme never synchronized before.
                var schemeItems = syncSchemeItems.Any() ? syncSchemeItems : localSchemeItems;

                // Проанализируем структуру схемы с сервера
                progress?.Invoke(12, str_CheckChanges);
                var synchronizeList = new List<ServerSchemeItem>();
                // Chooses which server items to download. An item absent from the baseline, or
                // with a different hash, is downloaded when the user may view it; the continue
                // keeps it from being added twice. Server rights are copied onto each known
                // baseline item.
                foreach (var item in serverSchemeItems.Values)
                {
                    var knownItem = schemeItems.TryGetValue(item.Guid, out var knownItem1) ? knownItem1 : null;
                    if (knownItem != null)
                    {
                        knownItem.Rights = item.Rights;
                    }

                    if (knownItem == null || knownItem.Hash != item.Hash)
                    {
                        if (IsAllowed(item.ServerRights, RightType.View))
                        {
                            synchronizeList.Add(item);
                            continue;
                        }
                    }

                    // Only with a sync baseline: an item whose working copy differs from the
                    // server is also downloaded when the user may view it but not edit it, so
                    // local edits to read-only items get the server version back.
                    if (schemeItems == syncSchemeItems)
                    {
                        var actualItem = localSchemeItems.TryGetValue(item.Guid, out var actualItem1) ? actualItem1 : null;
                        if (actualItem == null || actualItem.Hash != item.Hash)
                        {
                            if (IsAllowed(item.ServerRights, RightType.View) &&
                                !IsAllowed(item.ServerRights, RightType.Edit))
                            {
                                synchronizeList.Add(item);
                            }
                        }
                    }
                }

                // отменяем синхронизацию, если произошел CancelException 
                resetEvent.ThrowCancelIfSet();

                // Загружаем все добавленные или измененные файлы
                progress?.Invoke(15, str_DownloadFilesFromServer);
                List<SchemeItem> schemeItemsToSync = new List<SchemeItem>();

                if (synchronizeList.Count > 0)
                {
                    GlobalSettings.LogInfo($"Download {synchronizeList.Count} files from server");

                    // Only items whose Rights include CanRead are actually requested from the
                    // server.
                    var list = synchronizeList
                        .Where(item => (item.Rights & SchemeItemsRights.CanRead) == SchemeItemsRights.CanRead)
                        .ToList();

                    foreach (var l in list)
                    {
                        GlobalSettings.LogInfo($"-File from list {l}");
                    }

                    // Maps download progress onto 15–30 percent.
                    void OnProgress(int arg1, int arg2)
                    {
                        progress?.Invoke(15 + 15 * arg1 / arg2, str_DownloadFilesFromServer + " (" + arg1.ToString() +
                                                                "/" + arg2.ToString());
                    }

                    schemeItemsToSync = schemeLoader.GetItems(ServerSchemeInfo, list.ToSchemeItemsList(), OnProgress,
                        resetEvent);
                }

                var serverSyncList = schemeItemsToSync.ToSchemeItemsList().ConvertToSyncElements();

                // отменяем синхронизацию, если произошел CancelException 
                resetEvent.ThrowCancelIfSet();
                var localSyncList = new Dictionary<Guid, IServerSyncItem>();
                // Starts the merge list from the working copy. && binds tighter than ||, so an
                // item enters when it is absent from the server, or when its hash differs from the
                // server and the user may view it. Absent items take rights inherited from their
                // parents. Items whose CreateEmptyCopy returns null are skipped.
                foreach (var i in localSchemeItems.Values)
                {
                    // важно создать копии локальных элементов, 
                    // т.к. синхронизация может закончиться ошибкой и изменения сохранены не будут
                    var si = serverSchemeItems.TryGetValue(i.Guid, out var si1) ? si1 : null;
                    if (si == null || i.Hash != si.Hash && IsAllowed(si.ServerRights, RightType.View))
                    {
                        // есть на сервере, но хэш изменился
                        var o = i.CreateEmptyCopy();
                        if (o != null)
                        {
                            o.Rights = si?.Rights ?? i.GetParentsRights(serverSchemeItems, localSchemeItems);
                            o.LocalItem = i;
                            localSyncList.Add(o.Guid, o);
                        }
                    } 
                    else if (IsAllowed(si.ServerRights, RightType.View) && syncSchemeItems.TryGetValue(i.Guid, out var si2) && si2.Hash != i.Hash)
                    {
                        var o = i.CreateEmptyCopy();
                        // важно то, что работаем здесь с actualLocalSchemeItems, а значит в локальной папке файл еще старый, но его надо добавить в sync
                        if (o != null)
                        {
                            o.Rights = si?.Rights ?? i.GetParentsRights(serverSchemeItems, localSchemeItems);
                            o.LocalItem = i;
                            localSyncList.Add(o.Guid, o);
                        }
                    }
                }

                // Downloaded server items join the existing entry as its ServerItem, or create a
                // new entry carrying server rights.
                foreach (var i in serverSyncList)
                {
                    var lsi = localSyncList.TryGetValue(i.Guid, out var lsi1) ? lsi1 : null;

                    if (lsi != null)
                    {
                        //файлы совпадают с сервером
                        lsi.ServerItem = i;
                        lsi.Rights = i.Rights;
                    }
                    else
                    {
                        var o = i.CreateEmptyCopy();
                        if (o != null)
                        {
                            o.ServerItem = i;
                            o.Rights = i.Rights;
                            localSyncList.Add(o.Guid, o);
                        }
                    }
                }

                //анализ файлов в папке _sync
                foreach (var i in syncSchemeItems.Values)
                {
                    var lsi = localSyncList.TryGetValue(i.Guid, out var lsi1) ? lsi1 : null;

                    // а вот файл еще есть в локальной папке
                    if (lsi != null)
                    {
                        lsi.ServerSyncItem = i;
                        if (lsi.ServerItem == null)
                        {
                            // может файл новый на сервере, и существует в локальных файлах схемы, тогда надо сделать серверным
                            var itemFromServer = serverSchemeItems.TryGetValue(i.Guid, out var item) ? item : null;
                            if (itemFromServer != null)
                            {
                                lsi.ServerItem = i;
                            }
                        }
                    }
                    else
                    {
                        // а вот файла в локальной папке нет. 
                        var lcis = localSchemeItems.TryGetValue(i.Guid, out var lcis1) ? lcis1 : null;
                        var si = serverSchemeItems.TryGetValue(i.Guid, out var si1) ? si1 : null;

                        if (lcis == null)
                        {
                            var o = i.CreateEmptyCopy();

                            if (o != null)
                            {
                                // а вот файла в серверной схеме нет 
                                if (si == null)
                                {
                                    //то создаем файл в папке _sync
                                    o.ServerSyncItem = i;
                                    localSyncList.Add(o.Guid, o);
                                }
                                else
                                {
                                    //то создаем файл в локальной папке - заносим в список syncLists. InitializeNodes это обработает
                                    o.ServerSyncItem = i;
                                    o.ServerItem = i;
                                    o.Rights = i.Rights;
                                    localSyncList.Add(o.Guid, o);
                                }
                            }
                        }
                    }
                }

                // отменяем синхронизацию, если произошел CancelException 
                resetEvent.ThrowCancelIfSet();

                // Each entry works out its own SyncResult flags here, and the later filters act on
                // those flags.
                if (localSyncList.Any())
                {
                    var process = 0;
                    var maxprocess = localSyncList.Count;

                    var messagePackSerializer = GetMessagePackSerializer();

                    GlobalSettings.LogInfo($"Process {localSyncList.Count} synchronize items");

                    // Only entries whose Rights value exceeds 1 are passed to Synchronize.
                    // Progress spans 30–50 percent and counts against all entries: 3 of 10
                    // processed reports 30 + 60 / 10 = 36.
                    foreach (var i in localSyncList.Values.Where(item => (uint)item.Rights > 1u))
                    {
                        progress?.Invoke(30 + 20 * process / maxprocess, str_SynchronizeFiles + " (" + (process++).ToString() + "/" + maxprocess.ToString());

                        i.Synchronize(globalSettings, messagePackSerializer);

                        GlobalSettings.LogInfo($"--Synchronize {i.FileName} {i.SectionType} {i.Rights} {i.SyncType} {i.SyncResult}");
                    }
                }

                #endregion Download changes from server
                
                // отменяем синхронизацию, если произошел CancelException 
                resetEvent.ThrowCancelIfSet();
                
                // Merges the three info files; the server, sync and local store info must all be
                // readable here.
                var schemeStoreInfo = ServerSchemeInfo.GetSchemeStoreInfo();
                var schemeStoreInfoSync = SchemeStoreInfoHelper.CreateFrom(_schemeItemsStorage.GetSyncInfoContent(SchemeGuid));
                var schemeStoreInfoLocal = SchemeStoreInfoHelper.CreateFrom(_schemeItemsStorage.GetInfoContent(SchemeGuid));

                var schemeInfoUpdateNeeded = false;
                var newSchemeStoreInfo = new SchemeStoreInfo();

                var schemeVersion = System.Version.Parse(schemeStoreInfoLocal.CreatedByVersion);
                var schemeServerVersion = System.Version.Parse(schemeStoreInfo.CreatedByVersion);
                newSchemeStoreInfo.GUID = schemeStoreInfoLocal.GUID;
                newSchemeStoreInfo.Created = schemeStoreInfoLocal.Created;
                // When local and server CreatedByVersion differ, the higher one is kept and the
                // info must be rewritten: local 3.2 and server 3.1 keep 3.2.
                if (schemeVersion != schemeServerVersion)
                {
                    newSchemeStoreInfo.CreatedByVersion = schemeVersion > schemeServerVersion
                        ? schemeStoreInfoLocal.CreatedByVersion : schemeStoreInfo.CreatedByVersion;
                    schemeInfoUpdateNeeded = true;
                }
                else
                {
                    newSchemeStoreInfo.CreatedByVersion = schemeStoreInfoLocal.CreatedByVersion;
                }

                var captionsChanged = false;

                // When server and local captions differ, the server caption is taken only if the
                // local one still equals the sync copy. Sync A, local A, server B gives B and no
                // upload; sync A, local C, server B keeps C and sets captionsChanged, which forces
                // an upload.
                if (!schemeStoreInfo.Caption.settingsEquals(schemeStoreInfoLocal.Caption))
                {
                    newSchemeStoreInfo.Caption = schemeStoreInfoSync != null &&
                                                 schemeStoreInfoSync.Caption.settingsEquals(schemeStoreInfoLocal.Caption)
                        ? schemeStoreInfo.Caption
                        : schemeStoreInfoLocal.Caption;
                    schemeInfoUpdateNeeded = true;
                    captionsChanged = !schemeStoreInfoSync.Caption.settingsEquals(schemeStoreInfoLocal.Caption);
                }
                else
                {
                    newSchemeStoreInfo.Caption = schemeStoreInfoLocal.Caption;
                }

                // Defaults to the server time; the upload path replaces it with the current UTC
                // time.
                newSchemeStoreInfo.Modified = schemeStoreInfo.Modified;

                if (localSyncList.Any() || schemeInfoUpdateNeeded)
                {
                    var syncListLocal = localSyncList.Values.ToList();

                    // Top-level entries with any pending deletion are dropped from the list, so
                    // nothing without a parent is deleted anywhere in this pass.
                    if (syncListLocal.Any(IsDeletionPending))
                    {
                        syncListLocal = syncListLocal.Where(i => !IsDeletionPending(i))
                            .ToList();
                        GlobalSettings.LogInfo("Remove top elements");
                    }

                    // Each group marked for deletion from both sync and local is passed to
                    // SetDeleted with a fresh list of all element entries; the ToList snapshot
                    // keeps the loop independent of those changes.
                    foreach (var el in syncListLocal.OfType<ElementsStoreSync>()
                        .Where(i => i.IsGroup && (i.SyncResult & SyncResult.DeleteFromSync) == SyncResult.DeleteFromSync &&
                                    (i.SyncResult & SyncResult.DeleteFromLocal) == SyncResult.DeleteFromLocal)
                        .ToList())
                    {
                        syncListLocal.OfType<ElementsStoreSync>().ToList().SetDeleted(el);
                    }

                    // Server deletions and uploads are chosen only by their SyncResult flags.
                    var localDeleteList = syncListLocal.Where(i => (i.SyncResult & SyncResult.DeleteFromServer) == SyncResult.DeleteFromServer).ConvertToSchemeItems();
                    var localSaveList = syncListLocal.Where(i => (i.SyncResult & SyncResult.SaveToServer) == SyncResult.SaveToServer).ConvertToSchemeItems();

                    if (withUpload)
                    {
                        var renameTimelineOnly = false;

                        // A transaction is opened only when something must reach the server:
                        // deletions, uploads or a local caption change.
                        if (localDeleteList.Any() || localSaveList.Any() || captionsChanged)
                        {
                            newSchemeStoreInfo.Modified = DateTime.UtcNow;

                            ServerSchemeInfo.Header = GetHeaderFromSchemeStoreInfo(newSchemeStoreInfo);

                            // процесс выгрузки
                            // выводим сообщение о выгрузке
                            progress?.Invoke(50, str_DeleteFilesFromServer);
                            var tr = schemeLoader.BeginTransaction(ServerSchemeInfo);
                            var removeRes = SchemeAccessResult.OK;
                            try
                            {
                                // The header is resent only when a sync info file exists.
                                if (schemeStoreInfoSync != null)
                                {
                                    tr.AddScheme(ServerSchemeInfo.Header);
                                }

                                if (localDeleteList.Any())
                                {
                                    // Deletion progress spans 50–55 percent and upload progress
                                    // 55–85 percent.
                                    removeRes =
                                        tr.DeleteItems(localDeleteList,
                                                (pr, maxpr) =>
                                                    progress?.Invoke(50 + 5 * pr / maxpr, str_DeleteFilesFromServer + " (" +
                                                                                    pr.ToString() + "/" +
                                                                                    maxpr.ToString()), resetEvent)
                                            .Result;
                                }

                                // For each server step, OK continues, BusyNow stops further steps
                                // and marks the pass for a retry on a newer revision, and the
                                // three error results roll back and return that result. Any other
                                // result is treated like success.
                                switch (removeRes)
                                {
                                    case SchemeAccessResult.OK:
                                        {
                                            GlobalSettings.LogInfo(
                                                $"Write {localDeleteList.Count} files to server");

                                            progress?.Invoke(55, str_UploadFilesToServer);
                                            var addFilesResult = SchemeAccessResult.OK;
                                            if (localSaveList.Any())
                                            {
                                                addFilesResult = tr.AddItems(localSaveList,
                                                        (pr, maxpr) => progress?.Invoke(55 + 30 * pr / maxpr,
                                                            str_UploadFilesToServer + " (" + pr.ToString() + "/" +
                                                            maxpr.ToString()), resetEvent)
                                                    .Result;
                                            }

                                            switch (addFilesResult)
                                            {
                                                case SchemeAccessResult.OK:
                                                    {
                                                        GlobalSettings.LogInfo(
                                                            $"Save {localSaveList.Count} files changes to server");
                                                        var commitResult = tr.Commit();

                                                        switch (commitResult)
                                                        {
                                                            case SchemeAccessResult.BusyNow:
                                                                renameTimelineOnly = true;
                                                                break;
                                                            case SchemeAccessResult.UploadError:
                                                            case SchemeAccessResult.AccessDenied:
                                                            case SchemeAccessResult.DatabaseError:
                                                                tr.Rollback();
                                                                return commitResult;
                                                            default:
                                                                break;
                                                        }

                                                        break;
                                                    }
                                                case SchemeAccessResult.BusyNow:
                                                    renameTimelineOnly = true;
                                                    break;
                                                case SchemeAccessResult.UploadError:
                                                case SchemeAccessResult.AccessDenied:
                                                case SchemeAccessResult.DatabaseError:
                                                    tr.Rollback();
                                                    return addFilesResult;
                                                default:
                                                    break;
                                            }

                                            break;
                                        }
                                    case SchemeAccessResult.BusyNow:
                                        renameTimelineOnly = true;
                                        break;
                                    case SchemeAccessResult.UploadError:
                                    case SchemeAccessResult.AccessDenied:
                                    case SchemeAccessResult.DatabaseError:
                                        tr.Rollback();
                                        return removeRes;
                                    default:
                                        break;
                                }

                                // Only a commit made a new revision
                                if (!renameTimelineOnly)
                                {
                                    GlobalSettings.LogInfo(
                                        $"Update schemeinfo to {loadResult.Revision + 1} revision");
                                    _schemeItemsStorage.SaveSchemeLastRevision(SchemeGuid, loadResult.Revision + 1);
                                }
                            }
                            catch (OperationCanceledException)
                            {
                                tr.Rollback();
                                throw;
                            }
                        }

                        // A cancel requested after the commit still aborts before any local file
                        // is written.
                        if (resetEvent != null && resetEvent.IsSet)
                        {
                            throw new OperationCanceledException();
                        }

                        // Applies the result locally, in this order: sync info, SaveToSync items,
                        // DeleteFromSync removals, local info, SaveToLocal items, DeleteFromLocal
                        // removals, then a scheme backup. Both info files receive the same merged
                        // header.
                        if (!renameTimelineOnly)
                        {
                            ServerSchemeInfo.Header = GetHeaderFromSchemeStoreInfo(newSchemeStoreInfo);

                            progress?.Invoke(85, str_SaveFileToSync);
                            _schemeItemsStorage.SaveSyncInfoContent(SchemeGuid,
                                Encoding.UTF8.GetBytes(ServerSchemeInfo.Header));
                            _schemeItemsStorage.SaveSchemeItemsToSync(SchemeGuid,
                                syncListLocal.Where(i => (i.SyncResult & SyncResult.SaveToSync) == SyncResult.SaveToSync), true);

                            progress?.Invoke(90, str_DeleteFileFromSync);
                            _schemeItemsStorage.DeleteSyncSchemeItems(SchemeGuid, syncListLocal
                                .Where(i =>
                                    (i.SyncResult & SyncResult.DeleteFromSync) == SyncResult.DeleteFromSync));

                            progress?.Invoke(95, str_SaveSchemeFiles);
                            _schemeItemsStorage.SaveInfoContent(SchemeGuid, Encoding.UTF8.GetBytes(ServerSchemeInfo.Header));
                            var sfSaveLocal =
                                syncListLocal.Where(i =>
                                    (i.SyncResult & SyncResult.SaveToLocal) == SyncResult.SaveToLocal)
                                    .ToList();
                            GlobalSettings.LogInfo(
                                $"Save {sfSaveLocal.Count} changed files to local scheme store");
                            _schemeItemsStorage.SaveSchemeItems(SchemeGuid, sfSaveLocal);

                            var sfDeleteLocal = syncListLocal
                                .Where(i => (i.SyncResult & SyncResult.DeleteFromLocal) == SyncResult.DeleteFromLocal)
                                .ToList();
                            GlobalSettings.LogInfo(
                                $"Delete {sfDeleteLocal.Count} changed files from local scheme store");
                            progress?.Invoke(96, str_DeleteSchemeFiles);
                            _schemeItemsStorage.DeleteSchemeItems(SchemeGuid, sfDeleteLocal);
                            SchemeBackup.Save(LocalScheme.GUID);

                            progress?.Invoke(100, str_Completing);
                            return SchemeAccessResult.OK;
                        }

                        // After BusyNow, the latest revision is read and the whole merge runs
                        // again with the cached item dictionaries; if that read fails, its result
                        // is returned.
                        progress?.Invoke(90, str_NewRevision);
                        loadResult = schemeLoader.GetLastSchemeRevision(SchemeGuid);
                        if (loadResult.Result == SchemeAccessResult.OK)
                        {
                            ServerSchemeInfo.Revision = loadResult.Revision;
                            return Synchronize(schemeLoader, withUpload, progress, localSchemeItems, syncSchemeItems);
                        }
                        else
                        {
                            progress?.Invoke(100, str_Completing);
                            return loadResult.Result;
                        }
                    }
                    else
                    {
                        // Without upload, only local state changes: entries with no server version
                        // are removed from the sync copy, so the sync copy matches only what the
                        // server holds.
                        progress?.Invoke(50, str_SaveFileToSync);

                        _schemeItemsStorage.SaveSyncInfoContent(SchemeGuid,
                            Encoding.UTF8.GetBytes(ServerSchemeInfo.Header));
                        _schemeItemsStorage.SaveSchemeItemsToSync(SchemeGuid,
                            syncListLocal.Where(i => (i.SyncResult & SyncResult.SaveToSync) == SyncResult.SaveToSync), false);

                        progress?.Invoke(60, str_DeleteFileFromSync);
                        _schemeItemsStorage.DeleteSyncSchemeItems(SchemeGuid, syncListLocal
                            .Where(i => i.ServerItem == null));

                        progress?.Invoke(70, str_SaveSchemeFiles);
                        ServerSchemeInfo.Header = GetHeaderFromSchemeStoreInfo(newSchemeStoreInfo);
                        _schemeItemsStorage.SaveInfoContent(SchemeGuid, Encoding.UTF8.GetBytes(ServerSchemeInfo.Header));

                        var saveLocalList = syncListLocal.Where(i => (i.SyncResult & SyncResult.SaveToLocal) == SyncResult.SaveToLocal)
                            .ToList();

                        GlobalSettings.LogInfo(
                            $"Save {saveLocalList.Count} changed files to local store");

                        _schemeItemsStorage.SaveSchemeItems(SchemeGuid, saveLocalList);

                        var deleteLocalList = syncListLocal
                            .Where(i => (i.SyncResult & SyncResult.DeleteFromLocal) == SyncResult.DeleteFromLocal).ToList();

                        GlobalSettings.LogInfo(
                            $"Delete {deleteLocalList.Count} changed files from local store");
                        progress?.Invoke(80, str_DeleteSchemeFiles);
                        _schemeItemsStorage.DeleteSchemeItems(SchemeGuid, deleteLocalList);

                        SchemeBackup.Save(LocalScheme.GUID);
                    }

                    progress?.Invoke(100, str_Completing);

                    // The revision read at the start is stored, since no new server revision was
                    // made.
                    GlobalSettings.LogInfo($"Update schemeinfo to {loadResult.Revision} revision");
                    _schemeItemsStorage.SaveSchemeLastRevision(SchemeGuid, loadResult.Revision);

                    return SchemeAccessResult.OK;
                }
                else
                {
                    // Nothing to merge: only the merged header is written to the local and sync
                    // info files.
                    ServerSchemeInfo.Header = GetHeaderFromSchemeStoreInfo(newSchemeStoreInfo);
                    var headerBytes = Encoding.UTF8.GetBytes(ServerSchemeInfo.Header);
                    _schemeItemsStorage.SaveInfoContent(SchemeGuid, headerBytes);
                    _schemeItemsStorage.SaveSyncInfoContent(SchemeGuid, headerBytes);

                    progress?.Invoke(100, str_Completing);
                    return SchemeAccessResult.OK;
                }
            }
            catch (BeginTransactionException te)
            {
                // A busy server at transaction start triggers a retry on the latest revision; any
                // other start failure, or a failed revision read, is rethrown.
                if (te.AccessResult == SchemeAccessResult.BusyNow)
                {
                    var lr = schemeLoader.GetLastSchemeRevision(SchemeGuid);
                    if (lr.Result == SchemeAccessResult.OK)
                    {
                        ServerSchemeInfo.Revision = lr.Revision;
                        return Synchronize(schemeLoader, withUpload, progress, localSchemeItems, syncSchemeItems);
                    }
                }

                throw;
            }
        }

        /// <summary>
        /// Проверка схемы, что мы имеем права на синхронизацию этой схемы. 
        /// </summary>
        internal bool HasFullAccess(ISchemeLoader schemeLoader)
        {
            // False without server info; otherwise the loader decides from the scheme info.
            return this.ServerSchemeInfo != null &&
                   schemeLoader.HasFullAccessRights(ServerSchemeInfo);
        }

        /// <summary>
        /// Resolves the element settings serializer from the container's current scope; Synchronize
        /// passes it to every entry it processes.
        /// </summary>
        public virtual IElementSettingsSerializer GetMessagePackSerializer()
        {
            return GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IElementSettingsSerializer>();
        }

        /// <summary>
        /// Serializes store info with SharpSerializer's XML settings into the UTF-8 header text
        /// that is both sent to the server and stored as the info content. Any failure is replaced
        /// by a generic exception without the inner error.
        /// </summary>
        protected static string GetHeaderFromSchemeStoreInfo(SchemeStoreInfo schemeStoreInfo)
        {
            var ser = new SharpSerializer(GlobalSettings.serializerXmlSettings);
            try
            {
                using (var writer = new MemoryStream())
                {
                    ser.Serialize(schemeStoreInfo, writer);
                    var schemedata = writer.ToArray();

                    return Encoding.UTF8.GetString(schemedata);
                }
            }
            catch
            {
                throw new Exception("Ошибка создания инфо-файла схемы");
            }
        }

        /// <summary>
        /// Null rights deny; only an explicit Allow state counts as allowed.
        /// </summary>
        private static bool IsAllowed(IList<UserRight> rights, RightType rightType)
        {
            return rights != null &&
                   SchemeItemRightsHolderImplements.May(rights, rightType) == RightStateAdvanced.Allow;
        }

        /// <summary>
        /// True for a top-level entry (empty ParentGuid) flagged for deletion from the server, the
        /// working copy or the sync copy.
        /// </summary>
        private static bool IsDeletionPending(IServerSyncItem item)
        {
            return item.ParentGuid == Guid.Empty &&
                   ((item.SyncResult & SyncResult.DeleteFromServer) == SyncResult.DeleteFromServer ||
                    (item.SyncResult & SyncResult.DeleteFromLocal) == SyncResult.DeleteFromLocal ||
                    (item.SyncResult & SyncResult.DeleteFromSync) == SyncResult.DeleteFromSync);
        }
    }
}
