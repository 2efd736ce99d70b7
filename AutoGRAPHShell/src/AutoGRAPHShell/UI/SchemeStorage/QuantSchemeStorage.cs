/*
 * Stores a scheme as separate content items in a content storage: scheme, scheme info and
 * security, plus one item per group and element of the devices, geofences, drivers, implements and
 * tasks sections. A second, optional storage receives a copy for synchronization. Loading reads
 * the scheme store, then desktop state from a separate file, then the element sections, then
 * security; desktop and security failures are logged and become null. Saving serializes all items,
 * with elements serialized in parallel. It then finds stored items whose ids are absent from the
 * saved stores, writes the new items and deletes those stale ones. Server info is read and written
 * as an element of the scheme file on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AGInterfaces;
using AGInterfaces.Logger;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Helpers;
using AutoGRAPHShell.Properties;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.SchemesSynchronization;
using ServerProtocol.Universal.Version5.SchemeItems;
using SectionType = ServerProtocol.Universal.Version5.SchemeItems.SectionType;
using DataLoader;

namespace AutoGRAPHShell.UI.SchemeStorage
{
    /// <summary>
    /// Хранилище схемы: для каждого пакета задач/элемента схемы/группы отдельные файлы
    /// </summary>
    public partial class QuantSchemeStorage : SchemeStorageBase
    {
        /// <summary>
        /// When false, the protected Save never writes to the sync storage; the main storage is
        /// written either way.
        /// </summary>
        public bool CanSaveToSync { get; set; } = true;

        private readonly ISchemeContentStorage _storage;
        /// <summary>
        /// May be null because the constructor does not check it; every use below guards against
        /// null.
        /// </summary>
        private readonly ISchemeContentStorage _syncStorage;

        private readonly ISchemeSerializer _schemeSerializer;
        private readonly IElementSerializer _elementSerializer;

        /// <param name="logger">лог</param>
        /// <param name="schemeContentStorage">Хранилище содержимого</param>
        public QuantSchemeStorage(
            NLog.ILogger logger,
            IFullSchemeFileNameGenerator fullSchemeFileNameGenerator,
            ISchemeContentStorage schemeContentStorage,
            ISchemeContentStorage syncSchemeContentStorage,
            ISchemeSerializer schemeSerializer,
            IElementSerializer elementSerializer)
            : base(logger, fullSchemeFileNameGenerator)
        {
            // Only these three dependencies are required; a null sync storage is accepted and
            // turns synchronization off.
            if (schemeContentStorage == null)
                throw new ArgumentNullException(nameof(schemeContentStorage));
            if (schemeSerializer == null)
                throw new ArgumentNullException(nameof(schemeSerializer));
            if (elementSerializer == null)
                throw new ArgumentNullException(nameof(elementSerializer));

            _storage = schemeContentStorage;
            _syncStorage = syncSchemeContentStorage;

            _schemeSerializer = schemeSerializer;
            _elementSerializer = elementSerializer;
        }

        #region ISchemeStorage

        /// <summary>
        /// Возвращает информацию о схемах
        /// </summary>
        public override IEnumerable<AGScheme> GetSchemes()
        {
            // Each scheme is parsed on its own. An exception for one id is logged and that scheme
            // is skipped, so one unreadable scheme does not stop the listing.
            var schemes = new List<AGScheme>();
            foreach (var schemeId in EnumSchemeIds())
            {
                Logger.Debug(@"Загрузка схемы " + schemeId);
                try
                {
                    var bytes = _storage.GetInfoContent(schemeId);
                    var schemaInfo = GetScheme(bytes);
                    // Schemes whose info has a default Created value are left out of the result,
                    // as are ones whose info could not be parsed.
                    if (schemaInfo != null && schemaInfo.Created != default(DateTime))
                        schemes.Add(schemaInfo);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, schemeId.ToString());
                }

            }
            return schemes;
        }

        /// <summary>
        /// Turns raw scheme-info bytes into an AGScheme and returns null when the bytes are null or
        /// SchemeStoreInfoHelper cannot parse them. When there is no individual caption, the
        /// caption falls back to "Новая схема".
        /// </summary>
        protected AGScheme GetScheme(byte[] bytes)
        {
            if (bytes == null)
                return null;

            var schemeInfoCaption = SchemeStoreInfoHelper.CreateFrom(bytes);
            if (schemeInfoCaption == null)
                return null;

            var caption = schemeInfoCaption.Caption?.IndividualCaption ?? "Новая схема";
            var scheme = new AGScheme(caption, schemeInfoCaption.GUID)
            {
                Created = schemeInfoCaption.Created,
                CreatedByVersion = schemeInfoCaption.CreatedByVersion,
                Modified = schemeInfoCaption.Modified
            };
            scheme.SetTimeAttributes((ISchemeInfo)schemeInfoCaption);
            scheme.LoadMultiCaption(schemeInfoCaption.Caption);
            scheme.NewFormat = true;
            return scheme;
        }

        public override bool Exists(Guid schemeId)
        {
            return _storage.ExistsStorage(schemeId);
        }

        /// <summary>
        /// The scheme store is loaded first and has no exception handling, so a failure there fails
        /// the whole Load. The desktop and security stores return null on failure instead.
        /// </summary>
        public override SchemeOpeningResult Load(Guid schemeId)
        {
            var item = new SchemeOpeningResult
                           {
                               SchemeStore = LoadSchemeStore(schemeId),
                           };

            item.DesktopViewStore = LoadDesktopStore(schemeId);
            LoadElementStores(schemeId, item);
            item.SecurityStore = LoadSecurityStore(schemeId);
            return item;
        }

        private SchemeStore LoadSchemeStore(Guid id)
        {
            // If the storage returns null content, the MemoryStream constructor throws and the
            // exception reaches the caller of Load.
            using var ms = new MemoryStream(_storage.GetSchemeContent(id));
            return _schemeSerializer.Deserialize<SchemeStore>(ms);
        }

        private DesktopStore LoadDesktopStore(Guid id)
        {
            try
            {
                var desktopFileName = FullSchemeFileNameGenerator.GetDesktopFileName(id);
                Logger.Info(@"Имя файла DESKTOP: " + desktopFileName);
                // FileMode.Open throws when the desktop file does not exist; the catch below turns
                // that into a warning and a null desktop store.
                using (var fs = new FileStream(desktopFileName, FileMode.Open))
                    return _schemeSerializer.Deserialize<DesktopStore>(fs);
            }
            catch (Exception ex)
            {
                Logger.Warn(@"Не найдено сохраненное состояние DESKTOP: " + ex.Message);
                return null;
            }
        }

        private void LoadElementStores(Guid id, SchemeOpeningResult item)
        {
            item.DevicesStore = LoadStore<ElementsStore>(id, SectionType.Devices);
            item.GeoFencesStore = LoadStore<ElementsStore>(id, SectionType.GeoFences);
            item.DriversStore = LoadStore<ElementsStore>(id, SectionType.Drivers);
            item.ImplementsStore = LoadStore<ElementsStore>(id, SectionType.Implements);
            item.TasksStore = LoadStore<ElementsStore>(id, SectionType.Tasks);
        }

        private int SerializationThreadsCount => Classes.MaxDegreeOfParallelism.SerializationThreadsCount;

        private SecurityStore LoadSecurityStore(Guid id)
        {
            // Stays null when reading or deserializing fails; the error is logged as fatal but not
            // rethrown.
            SecurityStore securityStore = null;
            try
            {
                using (var ms = new MemoryStream(_storage.GetSecurityContent(id)))
                    securityStore = _schemeSerializer.Deserialize<SecurityStore>(ms);
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex, "Ошибка при загрузке хранилища элементов схемы");
            }

            return securityStore;
        }

        /// <summary>
        /// The desktop state is written to its file first, and its result is ignored. The returned
        /// value reflects only the content-storage save.
        /// </summary>
        public override bool Save(Guid schemeId, SchemeOpeningResult schemeResult)
        {
            if (schemeResult == null)
                throw new ArgumentNullException("schemeResult");

            if (schemeResult.DesktopViewStore != null)
                Save(schemeId, schemeResult.DesktopViewStore);

            return Save(_storage, schemeId, schemeResult);
        }

        private bool Save(ISchemeContentStorage storage, Guid schemeId, SchemeOpeningResult store)
        {
            try
            {
                var timeLogger = new TimeLogger(Logger);
                timeLogger.Debug(@"Сериализация {0}: {1} мс", storage.GetType().Name);

                // SerializeStore returns null for a null store, so these items may carry null
                // content.
                var schemeItem = new ItemContent(schemeId, SectionType.Scheme, SerializeStore(store.SchemeStore));

                var schemeInfoItem = new ItemContent(schemeId, SectionType.SchemeInfo, SerializeStore(new SchemeStoreInfo(store.SchemeStore)));

                var securityItem = new ItemContent(schemeId, SectionType.Security, SerializeStore(store.SecurityStore));

                // Starts at 3 for the scheme, scheme-info and security items, then adds the groups
                // plus elements of each section. This equals the number of items the query yields.
                // Example: 1 device group, 2 devices and 5 tasks give 3 + 3 + 5 = 11.
                var itemsCount = 3;

                var itemsQuery = new ItemContent[] { schemeItem, schemeInfoItem, securityItem }.AsEnumerable();
                var removingQuery = new ItemContent[0].AsEnumerable();

                var section = SectionType.Devices;
                var storeDevices = store.DevicesStore;
                // GetElementsContentQuery serializes immediately and returns a finished list; only
                // the concatenation itself is deferred.
                itemsQuery = itemsQuery.Concat(GetElementsContentQuery(storeDevices, section));
                // Collects the items already stored in this section whose ids are not among the
                // groups and elements being saved, so they are deleted after the save.
                removingQuery = removingQuery.Concat(GetItemsContentQuery(storeDevices, section, schemeId, storage));
                itemsCount += GetCount(storeDevices);

                section = SectionType.GeoFences;
                var storeGeoFences = store.GeoFencesStore;
                itemsQuery = itemsQuery.Concat(GetElementsContentQuery(storeGeoFences, section));
                removingQuery = removingQuery.Concat(GetItemsContentQuery(storeGeoFences, section, schemeId, storage));
                itemsCount += GetCount(storeGeoFences);

                section = SectionType.Drivers;
                var storeDrivers = store.DriversStore;
                itemsQuery = itemsQuery.Concat(GetElementsContentQuery(storeDrivers, section));
                removingQuery = removingQuery.Concat(GetItemsContentQuery(storeDrivers, section, schemeId, storage));
                itemsCount += GetCount(storeDrivers);

                section = SectionType.Implements;
                var storeImplements = store.ImplementsStore;
                itemsQuery = itemsQuery.Concat(GetElementsContentQuery(storeImplements, section));
                removingQuery = removingQuery.Concat(GetItemsContentQuery(storeImplements, section, schemeId, storage));
                itemsCount += GetCount(storeImplements);

                section = SectionType.Tasks;
                var storeTasks = store.TasksStore;
                itemsQuery = itemsQuery.Concat(GetElementsContentQuery(storeTasks, section));
                removingQuery = removingQuery.Concat(GetItemsContentQuery(storeTasks, section, schemeId, storage));
                itemsCount += GetCount(storeTasks);
                timeLogger.Debug(@"Запрос изменений схемы в базе, {0} мс");

                timeLogger.Restart();
                var savingItems = itemsQuery
                    .ToList(itemsCount);
                // Materializing this runs the deferred filters that compare stored items against
                // the saved ids.
                var removingItems = removingQuery
                    .ToList();
                timeLogger.Debug(@"Получение изменений схемы из базы, {0} мс");

                timeLogger.Restart();
                // Any exception from serialization, querying or storage ends up in the catch
                // below, which makes this method return false.
                Save(schemeId, savingItems, removingItems, timeLogger);

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, @"Ошибка при сохранении схемы: " + ex.Message);
                // The helper joins the messages of the exception and its inner exceptions, not
                // their stack traces; the full trace is logged on the next line.
                Logger.Error(StackTrace(ex));
                Logger.Error(ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Writes new items and then deletes stale ones in the main storage; exceptions from either
        /// call go to the caller. The sync storage is written only when it exists, CanSaveToSync is
        /// true and it holds no storage for this scheme yet. It therefore receives only the first
        /// snapshot and never any removals. A sync failure is logged and does not fail the save.
        /// </summary>
        protected virtual void Save(
            Guid schemeId,
            List<ItemContent> savingItems,
            List<ItemContent> removingItems,
            TimeLogger timeLogger)
        {
            _storage.SaveItems(schemeId, savingItems);
            {
                _storage.RemoveItems(schemeId, removingItems);
                timeLogger.Debug(@"Сохранение в БД");
                timeLogger.Restart();
                if (_syncStorage != null && CanSaveToSync)
                    if (!_syncStorage.ExistsStorage(schemeId))
                    {
                        try
                        {
                            _syncStorage.SaveItems(schemeId, savingItems);
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, @"Ошибка Revision Sync" + ex.Message);
                        }

                        timeLogger.Debug(@"Сохранение в синхронизация");
                        timeLogger.Restart();
                    }
            }
        }

        #region Helpers

        /// <summary>
        /// Returns null for a null store instead of serializing it; otherwise returns the
        /// serializer's output as a byte array.
        /// </summary>
        private byte[] SerializeStore(object store)
        {
            if (store == null)
                return null;
            using (var ms = new MemoryStream())
            {
                _schemeSerializer.Serialize(ms, store);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Null-safe: a null store or null arrays count as 0, which matches the empty arrays
        /// GetElementsContentQuery substitutes.
        /// </summary>
        private int GetCount(ElementsStore store)
        {
            var groupsCount = store?.Groups?.Length;
            return (groupsCount ?? 0) + (store?.Elements?.Length ?? 0);
        }

        /// <summary>
        /// Recurses down the inner exceptions and joins their messages with newlines. For example,
        /// outer "A" with inner "B" gives "A" + NewLine + "B".
        /// </summary>
        private static string StackTrace(Exception ex)
        {
            return ex.Message + ((ex.InnerException != null) ? Environment.NewLine + StackTrace(ex.InnerException) : string.Empty);
        }

        private IEnumerable<ItemContent> GetElementsContentQuery(ElementsStore store, SectionType section)
        {
            // Missing element or group arrays become empty, so a null section store yields no
            // items rather than throwing.
            var elements = store?.Elements ?? new ElementStore[0];
            var groups = store?.Groups ?? new GroupStore[0];
            var allCount = elements.Length + groups.Length;
            var items = groups.Concat(elements).ToArray(allCount);
            var savingItems = new List<ItemContent>(allCount);
            var parallelOptions = new ParallelOptions();
            parallelOptions.MaxDegreeOfParallelism = SerializationThreadsCount;

            // Each worker thread fills its own list without locking, and localFinally merges those
            // lists under a lock on savingItems. The output order therefore does not follow the
            // order of the groups and elements.
            Parallel.ForEach(items,
                parallelOptions,
                () => new List<ItemContent>()
                ,
                (item, state, localList) =>
                {
                    // Items are keyed by their GUID, so groups and elements share one id space
                    // within a section.
                    var contentItem = new ItemContent(item.GUID, section, _elementSerializer.Serialize(item));
                    localList.Add(contentItem);
                    return localList;
                },
                new Action<List<ItemContent>>(results =>
                    {
                        lock (savingItems)
                        {
                            savingItems.AddRange(results);
                        }
                    }
                )
            );
            return savingItems;
        }

        /// <summary>
        /// Returns the items stored for this scheme and section whose ids match no group or element
        /// in savingStore. The Where filter is deferred until the caller enumerates it.
        /// </summary>
        private IEnumerable<ItemContent> GetItemsContentQuery(ElementsStore savingStore, SectionType section, Guid schemeId, ISchemeContentStorage contentStorage)
        {
            var savingElements = savingStore?.Elements ?? new ElementStore[0];
            var savingGroups = savingStore?.Groups ?? new GroupStore[0];
            var savingItems = savingGroups.Concat(savingElements);

            // Example: if the storage holds A, B and C and the store being saved holds A and C,
            // the filter yields only B.
            var uuids = new HashSet<Guid>(savingItems.ToArray(savingElements.Length + savingGroups.Length).Select(e => e.GUID));
            return contentStorage.GetItems(schemeId, section, false).Where(item => !uuids.Contains(item.Id));
        }

        #endregion //Helpers
        #endregion //ISchemeStorage

        #region IDesktopStateStorage

        /// <summary>
        /// With a null desktop store nothing is written, yet success is still logged and true
        /// returned. Exceptions from writing the file are logged and give false.
        /// </summary>
        public override bool Save(Guid schemeId, DesktopStore desktopStore)
        {
            try
            {
                var fileName = FullSchemeFileNameGenerator.GetDesktopFileName(schemeId);
                desktopStore?.SaveDesktopStore(fileName);
                Logger.Info(@"Сохранено состояние Desktop: " + fileName);

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(@"Ошибка при сохранении состояния Desktop: " + ex.Message);
                return false;
            }
        }

        #endregion

        #region IDeleteScheme


        /// <summary>
        /// Removes the scheme from the main storage, then the last revision and the scheme from the
        /// sync storage. None of these calls catch exceptions.
        /// </summary>
        public override void Remove(Guid schemeId)
        {
            _storage.RemoveScheme(schemeId);
            _syncStorage?.RemoveLastRevision(schemeId);
            _syncStorage?.RemoveScheme(schemeId);
        }

        #endregion

        /// <summary>
        /// Source of ids for GetSchemes; derived classes can override it to change which schemes
        /// are listed.
        /// </summary>
        protected virtual IEnumerable<Guid> EnumSchemeIds()
        {
            return _storage.GetSchemeIds();
        }

        /// <summary>
        /// Reads the "ServerInfo" element from the scheme file in SchemesDir and returns null when
        /// that file does not exist.
        /// </summary>
        public override ServerInfo GetServerInfo(Guid schemeId)
        {
            var fileName = FullSchemeFileNameGenerator.GetSchemeFileName(
                FullSchemeFileNameGenerator.SchemesDir, schemeId);

            if (!File.Exists(fileName))
                return null;

            var file = new FileInfo(fileName);

            const string element = "ServerInfo";

            var serverInfo = file.Get<ServerInfo>(element);
            return serverInfo;
        }

        /// <summary>
        /// When the scheme file does not exist this returns without doing anything, so it never
        /// creates the file.
        /// </summary>
        public override void SetServerInfo(Guid schemeId, ServerInfo serverInfo)
        {
            var fileName = FullSchemeFileNameGenerator.GetSchemeFileName(
                FullSchemeFileNameGenerator.SchemesDir, schemeId);

            if (!File.Exists(fileName))
                return;

            var file = new FileInfo(fileName);

            const string element = "ServerInfo";

            file.Set(element, serverInfo);
        }
    }
}
