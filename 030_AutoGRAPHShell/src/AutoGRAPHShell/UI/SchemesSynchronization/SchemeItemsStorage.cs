/*
 * Reads and writes a scheme's parts through two ISchemeContentStorage instances: a local one and a
 * sync one, picked by GetMainStorage from a bool flag. Reads gather, in order, the assembled
 * scheme content, the security section and the element sections listed in ElementTypes. They
 * return these either as SchemeItem objects for upload or as IServerSyncItem wrappers, and element
 * buffers are parsed in parallel. Writes turn items into ItemContent records, keying the special
 * sections by the scheme id, and hand the whole batch to one storage call. Deletes pass only ids
 * and section types. The only state is the two storages injected through the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoGRAPHShell.Extenders;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    /// <summary>
    /// Этот класс возвращает версии элементов схем для синхронизации в различных вариациях
    /// </summary>
    public class SchemeItemsStorage : ISchemeItemsStorage
    {
        /// <summary>
        /// Element section types loaded by both upload and local reads, in this order. Scheme, info
        /// and security sections are handled separately, so a type absent here is never read as an
        /// element.
        /// </summary>
        protected readonly SectionType[] ElementTypes = 
        {
            SectionType.JournalsContent,
            SectionType.DevicesConfiguration,
            SectionType.DevProfilesContents,
            SectionType.SensorsArchivesContent,
            SectionType.SensorsCurrentDataContent
        };

        /// <summary>
        /// Пополняет список новых элементов или элементов для выгрузки
        /// </summary>
        public List<SchemeItem> GetSchemeItemsForUpload(Guid schemeId)
        {
            #region 1. Проверки

            // An empty id yields null, not an empty list, so callers must check for null;
            // GetLocalSyncItems returns an empty list in the same case.
            if (schemeId == Guid.Empty)
                return null;

            #endregion

            var uploadItems = new List<SchemeItem>();

            #region 1. Собранная схема

            // Upload always reads the local storage, since GetMainStorage defaults to false.
            var storage = GetMainStorage();
            var schemeSaveBuffer = storage.GetSchemeContent(schemeId);
            if (schemeSaveBuffer != null)
            {
                // The section id is Guid.Empty here, but SaveItems replaces the id of any special
                // section with the scheme id, so the stored record is still keyed by the scheme.
                uploadItems.Add(
                    new SchemeSection(
                        Guid.Empty,
                        SchemesSynchronizer.StructureGuid,
                        String.Empty,
                        SectionType.SchemeContent,
                        schemeSaveBuffer));
            }

            #endregion

            #region 2. Секция безопасности

            // Added only when the storage returns a buffer, so a scheme without a security profile
            // simply has one item fewer.
            var securityProfileBuffer = storage.GetSecurityContent(schemeId);
            if (securityProfileBuffer != null)
            {
                uploadItems.Add(
                    new SchemeSection(
                        Guid.Empty,
                        SchemesSynchronizer.SyncGuid,
                        String.Empty,
                        SectionType.SecurityContent,
                        securityProfileBuffer));
            }

            #endregion

            #region 3. Все элементы

            foreach (var sectionType in ElementTypes)
            {
                // Element sections are read with full content (onlyHeaders false) and then
                // converted to SchemeItem by the Extenders extension.
                uploadItems.AddRange(LoadElements(schemeId, sectionType).ConvertToSchemeItems());
            }

            #endregion

            // Result order is scheme content, security, then elements grouped by ElementTypes;
            // within one type the order is not kept, because LoadElements merges parallel results.
            return uploadItems;
        }

        #region [ Локальные схемы - информация о схемах ]

        /// <summary>
        /// Возвращает содержимое всех элементов секции (всю секцию)
        /// </summary>
        public List<IServerSyncItem> GetLocalItems(Guid schemeId, bool onlyHeaders = false)
        {
            // Unlike the sync variant, there is no check that the storage exists before loading.
            if (schemeId == Guid.Empty)
                return null;

            return LoadSchemeItems(schemeId, false, onlyHeaders);
        }
        
        /// <summary>
        /// Возвращает содержимое всех элементов секции (всю секцию)
        /// </summary>
        public List<IServerSyncItem> GetLocalSyncItems(Guid schemeId, bool onlyHeaders = false)
        {
            List<IServerSyncItem> syncItems = new List<IServerSyncItem>();
            // Returns an empty list for an empty id or when the sync storage has no such scheme,
            // so no storage reads happen in those cases.
            if ((schemeId == Guid.Empty) || (!ExistSchemeStorage(schemeId, true)))
                return syncItems;

            return LoadSchemeItems(schemeId, true, onlyHeaders);
        }

        public byte[] GetInfoContent(Guid schemeId)
        {
            // Reads the info content from the local storage.
            return GetInfoContent(schemeId, false);
        }

        public byte[] GetSyncInfoContent(Guid schemeId)
        {
            // Reads the info content from the sync storage.
            return GetInfoContent(schemeId, true);
        }

        public int GetSchemeLastRevision(Guid schemeId)
        {
            // The revision is kept only in the sync storage; the local storage is never asked.
            var storage = GetMainStorage(true);

            return storage.GetSchemeLastRevision(schemeId);
        }

        /// <summary>
        /// Checks the local storage.
        /// </summary>
        public bool ExistsStorage(Guid schemeId)
        {
            return ExistSchemeStorage(schemeId);
        }

        public bool ExistsSyncStorage(Guid schemeId)
        {
            // Checks the sync storage.
            return ExistSchemeStorage(schemeId, true);
        }

        /// <summary>
        /// Загружает элементы схемы в локальное хранилище или синхронизационное
        /// </summary>
        private List<IServerSyncItem> LoadSchemeItems(Guid schemeId, bool sync, bool onlyHeaders)
        {
            // Same order as GetSchemeItemsForUpload, but the special sections are wrapped in
            // SchemeStoreSync and SecurityStoreSync. onlyHeaders affects only the element
            // sections; those two buffers are always passed whole.
            List<IServerSyncItem> items = new List<IServerSyncItem>();

            var storage = GetMainStorage(sync);

            #region 1. Собранная схема

            var schemeSaveBuffer = storage.GetSchemeContent(schemeId);
            if (schemeSaveBuffer != null)
            {
                items.Add(new SchemeStoreSync(SchemesSynchronizer.StructureGuid, schemeSaveBuffer));
            }

            #endregion

            #region 2. Секция безопасности

            var securityProfileBuffer = storage.GetSecurityContent(schemeId);
            if (securityProfileBuffer != null)
            {
                items.Add(new SecurityStoreSync(SchemesSynchronizer.SyncGuid, securityProfileBuffer));
            }

            #endregion

            #region 3. Все элементы

            foreach (var sectionType in ElementTypes)
            {
                // The sync flag is passed on, so element sections come from the same storage as
                // the scheme and security sections above.
                items.AddRange(LoadElements(schemeId, sectionType, sync, onlyHeaders));
            }

            #endregion

            return items;
        }

        #endregion

        /// <summary>
        /// Загружает информацию о схеме
        /// </summary>
        private byte[] GetInfoContent(Guid schemeId, bool sync)
        {
            // Returns whatever the storage gives, including null, without checking the id.
            var storage = GetMainStorage(sync);

            return storage.GetInfoContent(schemeId);
        }

        #region [ Универсальные методы ]

        /// <summary>
        /// Загружает все секции указанного типа из локального хранилища
        /// </summary>
        /// <param name="schemeId">ИД схемы</param>
        /// <param name="sectionType">Тип секции</param>
        /// <param name="sync">Использовать схему из локального хранилища или из синхронизационного</param>
        protected virtual List<byte[]> LoadElementContents(Guid schemeId, SectionType sectionType, bool sync = false)
        {
            // Only the Content of each stored item is kept; every other field of the returned
            // records is dropped here.
            var storage = GetMainStorage(sync);

            var elementsBuffers =
                storage.GetItems(schemeId, sectionType, true);

            return elementsBuffers.Select(item => item.Content)
                .ToList(elementsBuffers.Count);
        }

        /// <summary>
        /// Загружает все секции указанного типа из локального хранилища
        /// </summary>
        /// <param name="schemeId">ИД схемы</param>
        /// <param name="sectionType">Тип секции</param>        
        /// <param name="sync">Использовать схему из локального хранилища или из синхронизационного</param>
        /// <param name="onlyHeaders">Только заголовки</param>
        protected List<ElementsStoreSync> LoadElements(Guid schemeId, SectionType sectionType, bool sync = false, bool onlyHeaders = false)
        {
            // Goes through the virtual LoadElementContents, so a subclass can change where buffers
            // come from while the parsing below stays the same.
            var contents = LoadElementContents(schemeId, sectionType, sync);

            var elements = new List<ElementsStoreSync>();

            //определяем количество задач рассчитанных на выполнение паралелльно
            int taskNumber = contents.Count - 1;
            // The parallel limit is the buffer count minus one, raised to the processor count when
            // that is zero and capped at the processor count. With 8 processors: 5 buffers give 4,
            // 1 buffer gives 0 and then 8, 20 buffers give 8. With no buffers the value stays -1,
            // which ParallelOptions treats as no limit.
            if (taskNumber > Environment.ProcessorCount || taskNumber == 0)
                taskNumber = Environment.ProcessorCount;
                
            ParallelOptions parallelOptions = new ParallelOptions()
            {
                MaxDegreeOfParallelism = taskNumber
            };

            // Each worker fills its own list without locking, and the final delegate merges each
            // list into the shared result once. Elements therefore come back in no fixed order
            // relative to contents.
            Parallel.ForEach(
                contents,
                parallelOptions,
                () => new List<ElementsStoreSync>(),
                (buffer, state, localList) =>
                {
                    // The stream lives only for the constructor call, so ElementsStoreSync must
                    // read what it needs while it is being built.
                    using (var stream = new System.IO.MemoryStream(buffer))
                    {
                        //при загрузки элементов учитываем тот факт что там заголовок может быть пропущен
                        ElementsStoreSync element = new ElementsStoreSync(stream, sectionType, onlyHeaders);
                        localList.Add(element);
                    }
                    return localList;
                },
                localList =>
                {
                    // The merge delegates of different workers can run at the same time, and List
                    // is not thread-safe, so the shared list is locked while each worker's list is
                    // appended.
                    lock (elements)
                    {
                        elements.AddRange(localList);
                    }
                });

            // Parallel.ForEach returns only after every worker and merge delegate has finished, so
            // the list is complete here.
            return elements;
        }

        /// <summary>
        /// Проверяет наличие схемы в локальном хранилище или синхренизационном
        /// </summary>
        protected virtual bool ExistSchemeStorage(Guid schemeId, bool sync = false)
        {
            // Virtual, so a subclass can redefine what counts as an existing scheme;
            // GetLocalSyncItems depends on this check.
            var sequrityStorage = GetMainStorage(sync);

            return sequrityStorage.ExistsStorage(schemeId);
        }

        #endregion

        #region [ Запись ]

        /// <summary>
        /// Сохраняет информацию о схеме в локальное Хранилище
        /// </summary>
        public void SaveInfoContent(Guid schemeId, byte[] buff)
        {
            var storage = GetMainStorage();

            // Writes to the local storage.
            storage.SaveInfoContent(schemeId, buff);
        }

        /// <summary>
        /// Сохраняет информацию о схеме в синхронизационное Хранилище
        /// </summary>
        public void SaveSyncInfoContent(Guid schemeId, byte[] buff)
        {
            var storage = GetMainStorage(true);

            // The same call as SaveInfoContent, sent to the sync storage instead.
            storage.SaveInfoContent(schemeId, buff);
        }

        public void SaveSchemeItems(Guid schemeId, List<SchemeItem> schemeItemsList)
        {
            // SchemeItem lists go through SaveItems, which resolves ids and types from sections
            // and files.
            SaveItems(schemeId, false, schemeItemsList);
        }

        public void SaveSchemeItems(Guid schemeId, IEnumerable<IServerSyncItem> schemeItemsList)
        {
            // Local saves of sync items always take the item's own content (withUpload true).
            SaveSchemeItems(schemeId, schemeItemsList, true, false);
        }

        public void SaveSchemeItemsToSync(Guid schemeId, List<SchemeItem> schemeItemsList)
        {
            // Sends SchemeItem lists through SaveItems into the sync storage.
            SaveItems(schemeId, true, schemeItemsList);
        }

        public void SaveSchemeItemsToSync(Guid schemeId, IEnumerable<IServerSyncItem> schemeItemsList, bool withUpload)
        {
            // The caller chooses between local content and server content when saving sync items
            // into the sync storage.
            SaveSchemeItems(schemeId, schemeItemsList, withUpload, true);
        }

        /// <summary>
        /// Сохраняет набор элементов синзронизации схем в хранилище - локальное или синхронизационное
        /// </summary>
        public void SaveSchemeItems(Guid schemeId, IEnumerable<IServerSyncItem> schemeItemsList, bool withUpload, bool sync)
        {
            // The sequence is materialised once so it is not enumerated twice and the list can be
            // pre-sized.
            var itemsList = schemeItemsList.ToList();

            var items = new List<ItemContent>(itemsList.Count);

            foreach (var item in itemsList)
            {
                byte[] buff = null;
                // withUpload takes the local content. Otherwise the content last received from the
                // server is used, and items with no ServerItem are skipped.
                if (withUpload)
                {
                    buff = item.Content;
                }
                else
                {
                    if (item.ServerItem != null)
                        buff = item.ServerItem.Content;
                    else
                        continue; //новые элементы сохраняться не должны!
                }

                // Items with a null buffer are dropped without notice.
                if (buff != null)
                    items.Add(new ItemContent(
                        (IsSpecial(item.SectionType) ? schemeId : item.Guid), //для всех специальных просто ставится Guid схемы
                        item.SectionType,
                        buff));
            }

            var storage = GetMainStorage(sync);

            // The whole batch goes to the storage in a single call.
            storage.SaveItems(schemeId, items);
        }

        /// <summary>
        /// Сохраняет последнюю редакцию схемы в синхронизационное Хранилище
        /// </summary>
        public void SaveSchemeLastRevision(Guid schemeId, int revisionNumber)
        {
            var storage = GetMainStorage(true);

            // The revision is stored only in the sync storage, where GetSchemeLastRevision reads
            // it back.
            storage.SaveLastRevision(schemeId, revisionNumber);
        }

        #endregion

        /// <summary>
        /// A SchemeSection supplies its own type and id. A SchemeFile keeps its own id but takes
        /// its type from the SchemeSection in the same list whose Id equals the file's ParentId.
        /// For example, a file X whose parent P has type DevicesConfiguration becomes
        /// ItemContent(X, DevicesConfiguration, content). That lookup scans the whole list once for
        /// each file.
        /// </summary>
        protected void SaveItems(Guid schemeId, bool sync, List<SchemeItem> schemeItems)
        {
            var sectionsSaveBuffer = new List<ItemContent>(schemeItems.Count);

            foreach (var item in schemeItems)
            {
                SectionType sectionType = default;
                Guid id = Guid.Empty;

                if (item is SchemeSection section)
                {
                    sectionType = section.SectionType;
                    id = section.Id;
                }
                else
                {
                    var file = item as SchemeFile;

                    if (file != null)
                    {
                        var schemeSection = schemeItems.OfType<SchemeSection>().FirstOrDefault(s => s.Id == file.ParentId);

                        // If the parent section is not in the list, the type stays at its default
                        // value.
                        sectionType = schemeSection?.SectionType ?? default;
                        id = file.Id;
                    }
                }               

                // An item is skipped only when both the id and the type are unset, so a file whose
                // parent is missing is still saved, with the default type.
                if (id == Guid.Empty && sectionType == default)
                    continue;

                // Special sections are saved under the scheme id whatever id they carried,
                // including the Guid.Empty set by GetSchemeItemsForUpload.
                if (IsSpecial(sectionType)) //для всех специальных просто ставится Guid схемы
                {
                    id = schemeId;
                }

                sectionsSaveBuffer.Add(new ItemContent(id, sectionType, item.Content));
            }

            var storage = GetMainStorage(sync);

            storage.SaveItems(schemeId, sectionsSaveBuffer);
        }

        /// <summary>
        /// Проверяет является ли секция специальной - у которой фиксированные Guid (Схема, Информация и Безопасность)
        /// </summary>
        protected bool IsSpecial(SectionType sectionType)
        {
            // InfoContent is special here although it is never read as a scheme item; it is read
            // and written through the info content methods.
            return
                sectionType == SectionType.SchemeContent ||
                sectionType == SectionType.InfoContent ||
                sectionType == SectionType.SecurityContent;
        }

        #region [ Удаление ]

        /// <summary>
        /// Помечает элементы схемы как удаленные (зависит от реализации хранилища)
        /// </summary>
        public void DeleteSchemeItems(Guid schemeId, IEnumerable<IServerSyncItem> schemeItemsList)
        {
            // Removes items from the local storage.
            DeleteItems(schemeId, false, schemeItemsList);
        }

        /// <summary>
        /// Помечает элементы схемы в синхронизационном Хранилище как удаленные (зависит от реализации хранилища)
        /// </summary>
        public void DeleteSyncSchemeItems(Guid schemeId, IEnumerable<IServerSyncItem> schemeItemsList)
        {
            // Removes items from the sync storage.
            DeleteItems(schemeId, true, schemeItemsList);
        }

        /// <summary>
        /// Удаляет схему из Локального Хранилища (зависит от реализации хранилища)
        /// </summary>
        public void DeleteScheme(Guid schemeId)
        {
            var storage = GetMainStorage();

            // Removes the scheme from the local storage only; the sync copy and the revision stay.
            storage.RemoveScheme(schemeId);
        }

        /// <summary>
        /// Удаляет схему из синхронизационного Хранилища (зависит от реализации хранилища)
        /// </summary>
        public void DeleteSyncScheme(Guid schemeId)
        {
            var storage = GetMainStorage(true);

            // Removes the scheme from the sync storage; the revision is removed separately by
            // DeleteSchemeLastRevision.
            storage.RemoveScheme(schemeId);
        }

        /// <summary>
        /// Удаляет последнюю редакцию из синхронизационного Хранилища
        /// </summary>
        public void DeleteSchemeLastRevision(Guid schemeId)
        {
            var storage = GetMainStorage(true);

            // Clears the revision kept in the sync storage.
            storage.RemoveLastRevision(schemeId);
        }

        private void DeleteItems(Guid schemeId, bool sync, IEnumerable<IServerSyncItem> schemeItemsList)
        {
            // Only the id and section type are passed, and special sections keep item.Guid here,
            // not the scheme id as in saves. Select is deferred, so the projection runs when the
            // storage enumerates the records.
            var items = schemeItemsList.Select(item =>
                new ItemContent(
                    item.Guid,
                    item.SectionType));

            var storage = GetMainStorage(sync);

            storage.RemoveItems(schemeId, items);
        }

        #endregion

        #region [ Архитектура ]

        /// <summary>
        /// Storage used when the sync flag is false.
        /// </summary>
        private readonly ISchemeContentStorage _schemeContentStorage;
        /// <summary>
        /// Storage used when the sync flag is true.
        /// </summary>
        private readonly ISchemeContentStorage _syncSchemeContentStorage;

        public SchemeItemsStorage(ISchemeContentStorage schemeContentStorage, ISchemeContentStorage syncSchemeContentStorage)
        {
            _schemeContentStorage = schemeContentStorage;
            _syncSchemeContentStorage = syncSchemeContentStorage;
        }

        /// <summary>
        /// Получить хранилище
        /// </summary>
        private ISchemeContentStorage GetMainStorage(bool syncStorage = false)
        {
            // Every method reaches storage through this switch; the default false means local.
            return syncStorage ? _syncSchemeContentStorage : _schemeContentStorage;
        }

        #endregion

    }
}
