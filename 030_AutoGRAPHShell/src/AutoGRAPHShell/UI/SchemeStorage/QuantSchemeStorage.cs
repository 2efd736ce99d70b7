/*
 * Loads and saves schemes held in a scheme content storage, turning stored bytes into scheme
 * objects through two serializers. Listing schemes reads only each scheme's info block. Opening a
 * scheme assembles its scheme, desktop-view, element and security parts into one
 * SchemeOpeningResult. The desktop view is kept in a local file named by the file-name generator,
 * and server info is attached to the scheme file. An optional second storage used for
 * synchronization is cleared alongside the main one on removal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DataLoader;
using NLog;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Helpers;
using AGInterfaces.Helpers;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.SchemesSynchronization;
using ServerProtocol.Universal.Version5.SchemeItems;
using SectionType = ServerProtocol.Universal.Version5.SchemeItems.SectionType;

namespace AutoGRAPHShell.UI.SchemeStorage
{
    public partial class QuantSchemeStorage : SchemeStorageBase
    {
        #region Поля

        /// <summary>
        /// Main storage that every load, save and enumeration goes through.
        /// </summary>
        private readonly ISchemeContentStorage schemesStorage;
        /// <summary>
        /// Synchronization storage; it is not null-checked, so it may be absent, and Remove skips
        /// it in that case.
        /// </summary>
        private readonly ISchemeContentStorage syncSchemeContentStorage;
        private readonly ISchemeSerializer schemeSerializer;
        /// <summary>
        /// Deserializes single element or group items, one per stored item, while element sections
        /// load in parallel.
        /// </summary>
        private readonly IElementSerializer queantSerializer;
        private bool _canSaveToSync;

        /// <summary>
        /// Разрешает/запрещает сохранение схемы в хранилище синхронизации
        /// </summary>
        public bool CanSaveToSync
        {
            get { return _canSaveToSync; }
            set { _canSaveToSync = value; }
        }

        /// <summary>
        /// All dependencies except the synchronization storage are required; saving to
        /// synchronization starts out enabled.
        /// </summary>
        public QuantSchemeStorage(
            NLog.ILogger logger,
            AutoGRAPHShell.UI.SchemesSynchronization.IFullSchemeFileNameGenerator fullSchemeFileNameGenerator,
            AutoGRAPHShell.UI.SchemesSynchronization.ISchemeContentStorage schemeContentStorage,
            AutoGRAPHShell.UI.SchemesSynchronization.ISchemeContentStorage syncSchemeContentStorage,
            AutoGRAPHShell.SchemeStorage.ISchemeSerializer schemeSerializer,
            AutoGRAPHShell.SchemeStorage.IElementSerializer elementSerializer) : base(logger, fullSchemeFileNameGenerator)
        {
            if (schemeContentStorage == null)
                throw new ArgumentNullException("schemeContentStorage");
            if (schemeSerializer == null)
                throw new ArgumentNullException("schemeSerializer");
            if (elementSerializer == null)
                throw new ArgumentNullException("elementSerializer");

            this.CanSaveToSync = true;
            this.schemesStorage = schemeContentStorage;
            this.syncSchemeContentStorage = syncSchemeContentStorage;
            this.schemeSerializer = schemeSerializer;
            this.queantSerializer = elementSerializer;
        }

        #endregion

        #region IXmlSchemeStorage members

        /// <summary>
        /// Schemes whose info content throws while reading or parsing are logged and left out, so
        /// one damaged scheme does not stop the listing.
        /// </summary>
        public override IEnumerable<AGScheme> GetSchemes()
        {
            var result = new List<AGScheme>();

            foreach (var schemeId in EnumSchemeIds())
            {
                Logger.Debug("Начало загрузки шаблона: " + schemeId);

                try
                {
                    var schemeBytes = this.schemesStorage.GetInfoContent(schemeId);

                    var item = GetScheme(schemeBytes);

                    // A parsed scheme with Created equal to DateTime.MinValue is skipped, as are
                    // null results from GetScheme.
                    if (item != null && item.Created == DateTime.MinValue)
                        continue;


                    if (item != null)
                        result.Add(item);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, schemeId.ToString());
                }
            }



            return result;
        }

        /// <summary>
        /// Получает схему из массива байт.
        /// </summary>
        /// <param name="bytes">Массив байт.</param>
        /// <returns>Схема.</returns>
        protected AGScheme GetScheme(byte[] bytes)
        {
            // Null bytes or bytes that SchemeStoreInfoHelper cannot turn into an info store both
            // yield null, which GetSchemes skips.
            if (bytes == null)
                return null;

            var store = SchemeStoreInfoHelper.CreateFrom(bytes);
            if (store == null)
                return null;

            // A missing caption object or a missing individual caption both fall back to the
            // default name.
            var caption = store.Caption?.IndividualCaption;
            if (caption == null)
                caption = "Шаблон без имени";

            var item = new AGScheme(caption, store.GUID)
            {
                Created = store.Created,
                CreatedByVersion = store.CreatedByVersion,
                Modified = store.Modified
            };

            item.SetTimeAttributes(store);

            item.LoadMultiCaption(store.Caption);

            // Marks the scheme as read from this storage's format.
            item.NewFormat = true;

            return item;
        }

        /// <summary>
        /// Возвращает Exist на этапе запроса
        /// </summary>
        /// <param name="schemeId"></param>
        /// <returns></returns>
        public override bool Exists(Guid schemeId)
        {
            return this.schemesStorage.ExistsStorage(schemeId);
        }

        /// <summary>
        /// Parts load in a fixed order into one result. A failure in the scheme store propagates to
        /// the caller, while the desktop and security parts come back as null on failure.
        /// </summary>
        public override SchemeOpeningResult Load(Guid schemeId)
        {
            var result = new SchemeOpeningResult();

            result.SchemeStore = LoadSchemeStore(schemeId);
            result.DesktopViewStore = LoadDesktopViewStore(schemeId);
            LoadElementsStores(schemeId, result);
            result.SecurityStore = LoadSecurityStore(schemeId);

            return result;
        }
        SchemeStore LoadSchemeStore(Guid schemeId)
        {
            // MemoryStream throws on null content, so a scheme with no content fails the whole
            // Load.
            using (var stream = new MemoryStream(this.schemesStorage.GetSchemeContent(schemeId)))
            {
                var storedScheme = this.schemeSerializer.Deserialize<SchemeStore>(stream);
                return storedScheme;
            }
        }

        DesktopStore LoadDesktopViewStore(Guid schemeId)
        {
            try
            {
                var filePath = FullSchemeFileNameGenerator.GetDesktopFileName(schemeId);
                Logger.Info("Загрузка вида рабочего стола из файла: " + filePath);
                // FileMode.Open throws when the desktop file does not exist; the catch turns that
                // into a warning and a null view.
                using (var stream = new FileStream(filePath, FileMode.Open))
                {
                    var desktopViewStore = this.schemeSerializer.Deserialize<DesktopStore>(stream);
                    return desktopViewStore;
                }
            }
            catch (Exception e)
            {
                Logger.Warn("Ошибка, файл вида рабочего стола не был загружен: " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Deserializes every item of one section across several threads, then splits the results
        /// into elements and plain groups. On any failure the error is logged with source and the
        /// store is returned with whatever Groups and Elements it had by default.
        /// </summary>
        private ElementsStore LoadElementsStore(Guid schemeId, SectionType sectionType, string source)
        {
            var result = new ElementsStore();
            var groups = new List<GroupStore>();
            var elements = new List<ElementStore>();
            try
            {
                // [КОСТЫЛЬ]: Внимание! Данный код не возвращает элементы в том же порядке, как это делается в методе GetItems!
                var items = this.schemesStorage.GetItems(schemeId, sectionType, true);
                // The thread count comes from the shared serialization setting.
                var po = new ParallelOptions() { MaxDegreeOfParallelism = this.MaxDegreeOfParallelism };

                // Each thread fills its own list, so deserialization needs no locking; only the
                // final merge into the shared lists is locked.
                Parallel.ForEach(
                    items,
                    po,
                    () => new List<GroupStore>(),
                    (item, loopState, localList) =>
                    {
                        using (var bodyStream = new MemoryStream(item.Content))
                            localList.Add(queantSerializer.Deserialize(bodyStream));

                        return localList;
                    },
                    localList =>
                    {
                        // The merge runs once per thread; the lock keeps concurrent merges from
                        // corrupting the two shared lists.
                        lock (result)
                        {
                            foreach (var currItem in localList)
                                if (currItem == null)
                                    continue;
                                else if (currItem is ElementStore)
                                    elements.Add((ElementStore)currItem);
                                else
                                    groups.Add(currItem);
                        }
                    });

                // The arrays are only assigned after every thread has merged, because
                // Parallel.ForEach returns only then.
                result.Groups = groups.ToArray();
                result.Elements = elements.ToArray();
            }
            catch (Exception exception)
            {
                // Errors are logged at fatal level but not rethrown, so the caller gets an empty
                // or partial section.
                Logger.Fatal(exception, source);
            }
            return result;
        }

        /// <summary>
        /// Максиммальное количество потоков сериализации.
        /// </summary>
        int MaxDegreeOfParallelism => AutoGRAPHShell.Classes.MaxDegreeOfParallelism.SerializationThreadsCount;

        /// <summary>
        /// Any failure, including null security content, is logged and yields a null security
        /// store.
        /// </summary>
        SecurityStore LoadSecurityStore(Guid schemeId)
        {
            SecurityStore securityStore = null;
            try
            {
                using (var stream = new MemoryStream(this.schemesStorage.GetSecurityContent(schemeId)))
                    securityStore = this.schemeSerializer.Deserialize<SecurityStore>(stream);
            }
            catch (Exception e)
            {
                Logger.Fatal(e, "Ошибка при загрузке схемы.");
            }

            return securityStore;
        }


        /// <summary>
        /// The desktop view is written to its local file first and its success flag is ignored; the
        /// return value reflects only the scheme content save.
        /// </summary>
        public override bool Save(Guid schemeId, SchemeOpeningResult schemeResult)
        {
            if (schemeResult == null)
                throw new ArgumentNullException("schemeResult");

            // Вид рабочего стола сохраняется на компьютере.
            if (schemeResult.DesktopViewStore != null)
                Save(schemeId, schemeResult.DesktopViewStore);

            return SaveSchemeResult(this.schemesStorage, schemeId, schemeResult);
        }

        /// <summary>
        /// Serializes any store object into a byte array with the scheme serializer, so parts can
        /// be written as raw content.
        /// </summary>
        byte[] SaveSchemeResult(object store)
        {
            // Note: видимо здесь может вернуть null в случае, если store == null.
            if (store == null)
                return null;

            using (var stream = new MemoryStream())
            {
                this.schemeSerializer.Serialize(stream, store);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Возвращает количество элементов в каталоге.
        /// </summary>
        /// <param name="elementsStore">Каталог элементов.</param>
        int SchemeStoreCount(ElementsStore elementsStore)
        {
            // Counts groups plus elements, treating a null store or null array as zero; for
            // example 3 groups and null elements give 3.
            return (elementsStore?.Groups?.Length ?? 0) + (elementsStore?.Elements?.Length ?? 0);
        }

        /// <summary>
        /// Возвращает сообщение об ошибках с информацией о внутренних ошибках.
        /// </summary>
        /// <param name="exception">Объект ошибки.</param>
        static string GetExceptionMessage(Exception exception)
        {
            // Joins the message of each nested inner exception with a newline, recursing down the
            // chain; an exception "A" wrapping "B" gives "A", newline, "B".
            return $"{exception.Message}{(exception.InnerException != null ? Environment.NewLine + GetExceptionMessage(exception.InnerException) : string.Empty)}";
        }

        /// <summary>
        /// Returns the items of one section that exist in storage but whose Id matches no GUID in
        /// the given store, elements and groups alike.
        /// </summary>
        IEnumerable<ItemContent> LoadSchemeResult(ElementsStore elementsStore, SectionType sectionType, Guid schemeId, ISchemeContentStorage schemesStorage)
        {
            var elements = elementsStore?.Elements ?? new ElementStore[0];
            var groups = elementsStore?.Groups ?? new GroupStore[0];
            var oldGroups = groups
                .Concat(elements)
                .ToArray(elements.Length + groups.Length);

            // A set makes each lookup constant-time; duplicate GUIDs collapse into one entry.
            var newGroupGuids = new HashSet<Guid>(oldGroups.Select(g => g.GUID));

            var dbItems = schemesStorage.GetItems(schemeId, sectionType, false); //From DB
            // Filtering is deferred: the storage query has already run, but the comparison happens
            // only when the caller enumerates.
            return dbItems.Where(_ => !newGroupGuids.Contains(_.Id));
        }

        public override bool Save(Guid schemeId, DesktopStore desktopStore)
        {
            try
            {
                var fileName = FullSchemeFileNameGenerator.GetDesktopFileName(schemeId);
                // A null desktop store writes nothing, yet the method still logs and returns true.
                desktopStore?.SaveDesktopStore(fileName);
                Logger.Info("Сохранение настроек интерфейса в " + fileName);
                return true;
            }
            catch (Exception exception)
            {
                // Failures are reported through the return value rather than rethrown.
                Logger.Error("Ошибка при сохранении настроек интерфейса: " + exception.Message);
                return false;
            }
        }

        /// <summary>
        /// The main storage is cleared first; in the synchronization storage the last revision is
        /// removed before the scheme itself.
        /// </summary>
        public override void Remove(Guid schemeId)
        {
            schemesStorage.RemoveScheme(schemeId);
            if (syncSchemeContentStorage != null)
            {
                syncSchemeContentStorage.RemoveLastRevision(schemeId);
                syncSchemeContentStorage.RemoveScheme(schemeId);
            }
        }

        /// <summary>
        /// Virtual so derived storages can restrict which scheme ids GetSchemes visits.
        /// </summary>
        protected virtual IEnumerable<Guid> EnumSchemeIds()
        {
            return schemesStorage.GetSchemeIds();
        }

        public override ServerInfo GetServerInfo(System.Guid schemeId)
        {
            // The server info is read from the scheme file under the prefixed ServerInfo name; a
            // missing file gives null rather than an error.
            var path = FullSchemeFileNameGenerator.GetSchemeFileName(FullSchemeFileNameGenerator.SchemesDir, schemeId);
            return System.IO.File.Exists(path) ? AdsProvider.Get<ServerInfo>(new FileInfo(path), $"{AttributeNameInfo.PREFIX}ServerInfo") : null;
        }

        public override void SetServerInfo(System.Guid schemeId, ServerInfo serverInfo)
        {
            var path = FullSchemeFileNameGenerator.GetSchemeFileName(FullSchemeFileNameGenerator.SchemesDir, schemeId);
            // When the scheme file does not exist the info is dropped silently.
            if (System.IO.File.Exists(path))
                AdsProvider.Set(new FileInfo(path), $"{AttributeNameInfo.PREFIX}ServerInfo", serverInfo);
        }

        #endregion
    }
}
