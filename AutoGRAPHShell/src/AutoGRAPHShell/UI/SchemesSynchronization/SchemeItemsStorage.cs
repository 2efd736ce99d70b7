/*
 * Keeps scheme data in two content stores, a working one and a sync one, and converts between
 * their stored byte blobs and the server protocol's scheme items and sync items. A boolean sync
 * flag picks the store through GetStorage. Reads return the scheme content first, then the
 * security content, then the elements of each type in ElementTypes. Element bytes are parsed in
 * parallel. Writes turn each item into an ItemContent keyed by its own id, except Info, Settings
 * and Security sections, which are keyed by the scheme id. Removals pass only the id and section
 * type to the chosen store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoGRAPHShell.Extenders;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemesSynchronization {

    public class SchemeItemsStorage : ISchemeItemsStorage {

        /// <summary>
        /// Store used whenever the sync flag is false, which is the default of GetStorage.
        /// </summary>
        private readonly ISchemeContentStorage _SchemeContentStorage;
        /// <summary>
        /// Store used whenever the sync flag is true; revision numbers are read from and written to
        /// this one only.
        /// </summary>
        private readonly ISchemeContentStorage _SyncSchemeContentStorage;

        /// <summary>
        /// Section types that are loaded element by element after the scheme and security blobs;
        /// their order here sets the order of the groups in the read results.
        /// </summary>
        protected readonly SectionType[] ElementTypes = {
                                                            SectionType.Sounding,
                                                            SectionType.Retest,
                                                            SectionType.Exploration,
                                                            SectionType.InfoElement,
                                                            SectionType.Image
                                                        };

        public SchemeItemsStorage(ISchemeContentStorage schemeContentStorage, ISchemeContentStorage syncSchemeContentStorage) {
            _SchemeContentStorage = schemeContentStorage;
            _SyncSchemeContentStorage = syncSchemeContentStorage;
        }

        /// <summary>
        /// Reads only from the working store and returns null, not an empty list, for an empty
        /// scheme id.
        /// </summary>
        public List<SchemeItem> GetSchemeItemsForUpload(Guid schemeId) {
            if (schemeId == Guid.Empty) {
                return null;
            }

            var storage = GetStorage();

            byte[] content = storage.GetSchemeContent(schemeId);
            var sections = new List<SchemeItem>();

            if (content != null) {
                // The scheme file and security go first, each with an empty id and the fixed section id from
                // SchemesSynchronizer. A section that has no stored content is left out.
                sections.Add(new SchemeSection(Guid.Empty, SchemesSynchronizer.InfoSectionId, string.Empty, SectionType.Scheme, content));
            }

            content = storage.GetSecurityContent(schemeId);

            if (content != null) {
                sections.Add(new SchemeSection(Guid.Empty, SchemesSynchronizer.SyncSectionId, string.Empty, SectionType.Security, content));
            }

            foreach (var sectionType in ElementTypes) {
                // Elements are parsed in full here, since onlyHeaders is left false.
                sections.AddRange(SyncExtensions.ConvertToSchemeItems(LoadElements(schemeId, sectionType)));
            }

            return sections;
        }

        /// <summary>
        /// Returns null for an empty id, whereas the sync variant returns an empty list; it also
        /// does not check that the working store exists first.
        /// </summary>
        public List<IServerSyncItem> GetLocalItems(Guid schemeId, bool onlyHeaders = false) {
            return schemeId
                       == Guid.Empty
                       ? null
                       : GetLocalItems(schemeId, false, onlyHeaders);
        }

        public List<IServerSyncItem> GetLocalSyncItems(Guid schemeId, bool onlyHeaders = false) {
            var result = new List<IServerSyncItem>();
            // Returns an empty list both for an empty id and when the sync store has nothing for
            // this scheme.
            if (schemeId == Guid.Empty || !ExistSchemeStorage(schemeId, true)) {
                return result;
            }

            return GetLocalItems(schemeId, true, onlyHeaders);
        }

        public byte[] GetInfoContent(Guid schemeId) {
            return GetInfoContent(schemeId, false);
        }

        public byte[] GetSyncInfoContent(Guid schemeId) {
            return GetInfoContent(schemeId, true);
        }

        public int GetSchemeLastRevision(Guid schemeId) {
            return GetStorage(true).GetSchemeLastRevision(schemeId);
        }

        public bool ExistsStorage(Guid schemeId) {
            return ExistSchemeStorage(schemeId);
        }

        public bool ExistsSyncStorage(Guid schemeId) {
            return ExistSchemeStorage(schemeId, true);
        }

        /// <summary>
        /// Follows the same order as GetSchemeItemsForUpload, but wraps the scheme and security
        /// blobs as store-sync objects under the fixed section ids and passes onlyHeaders down to
        /// element parsing.
        /// </summary>
        private List<IServerSyncItem> GetLocalItems(Guid schemeId, bool sync, bool onlyHeaders) {
            var localItems = new List<IServerSyncItem>();
            var storage = GetStorage(sync);

            byte[] content = storage.GetSchemeContent(schemeId);

            if (content != null) {
                localItems.Add(new SchemeStoreSync(SchemesSynchronizer.InfoSectionId, content));
            }

            content = storage.GetSecurityContent(schemeId);

            if (content != null) {
                localItems.Add(new SecurityStoreSync(SchemesSynchronizer.SyncSectionId, content));
            }

            SectionType[] collection = ElementTypes;
            for (int i = 0; i < collection.Length; ++i) {
                var type = collection[i];
                localItems.AddRange(LoadElements(schemeId, type, sync, onlyHeaders));
            }

            return localItems;
        }

        private byte[] GetInfoContent(Guid schemeId, bool sync) {
            return GetStorage(sync).GetInfoContent(schemeId);
        }

        /// <summary>
        /// Overridable source of raw element blobs; LoadElements parses whatever list this returns.
        /// </summary>
        protected virtual List<byte[]> LoadElementContents(Guid schemeId, SectionType sectionType, bool sync = false) {
            var items = GetStorage(sync).GetItems(schemeId, sectionType, true);
            return items.Select(i => i.Content).ToList(items.Count);
        }

        protected List<ElementsStoreSync> LoadElements(Guid schemeId, SectionType sectionType, bool sync = false, bool onlyHeaders = false) {
            var contents = LoadElementContents(schemeId, sectionType, sync);
            var result = new List<ElementsStoreSync>();
            // Worker count is one less than the number of blobs, capped at the processor count,
            // and zero becomes the processor count. With 8 processors: 3 blobs give 2, 1 blob
            // gives 0 and then 8, 20 blobs give 19 and then 8. With no blobs it stays -1, which
            // ParallelOptions treats as no limit, and the loop runs no body.
            var count = contents.Count - 1;

            if (count > Environment.ProcessorCount || count == 0) {
                count = Environment.ProcessorCount;
            }

            var options = new ParallelOptions {MaxDegreeOfParallelism = count};
            // Each worker fills its own list, and the lists are merged once per worker at the end,
            // so there is no lock per element. The merge follows worker completion, so the result
            // order need not match the order of the blobs.
            Parallel.ForEach(contents,
                             options,
                             () => new List<ElementsStoreSync>(),

                             (bytes, state, elements) => {
                                 // The stream is disposed as soon as the item is built, so any
                                 // later read from it by the item would fail.
                                 using (var ms = new System.IO.MemoryStream(bytes)) {
                                     var item = new ElementsStoreSync(ms, sectionType, onlyHeaders);
                                     elements.Add(item);
                                 }
                                 return elements;
                             },

                             elements => {
                                 // The final step runs on several worker threads, so appends to
                                 // the shared result must be serialized.
                                 lock (result) {
                                     result.AddRange(elements);
                                 }
                             });
            return result;
        }

        protected virtual bool ExistSchemeStorage(Guid schemeId, bool sync = false) {
            return GetStorage(sync).ExistsStorage(schemeId);
        }

        public void SaveInfoContent(Guid schemeId, byte[] buff) {
            GetStorage().SaveInfoContent(schemeId, buff);
        }

        public void SaveSyncInfoContent(Guid schemeId, byte[] buff) {
            GetStorage(true).SaveInfoContent(schemeId, buff);
        }

        public void SaveSchemeItems(Guid schemeId, List<SchemeItem> schemeItemsList) {
            SaveItems(schemeId, false, schemeItemsList);
        }

        public void SaveSchemeItems(Guid schemeId, IEnumerable<IServerSyncItem> schemeItemsList) {
            SaveSchemeItems(schemeId, schemeItemsList, true, false);
        }

        public void SaveSchemeItemsToSync(Guid schemeId, List<SchemeItem> schemeItemsList) {
            SaveItems(schemeId, true, schemeItemsList);
        }

        public void SaveSchemeItemsToSync(Guid schemeId, IEnumerable<IServerSyncItem> schemeItemsList, bool withUpload) {
            SaveSchemeItems(schemeId, schemeItemsList, withUpload, true);
        }

        /// <summary>
        /// With withUpload, the item's own Content is saved; otherwise the content of its
        /// ServerItem is saved, and items with neither are skipped. For example, a Security item
        /// with id G is stored under schemeId, while an Image item with id G is stored under G.
        /// </summary>
        public void SaveSchemeItems(Guid schemeId, IEnumerable<IServerSyncItem> schemeItemsList, bool withUpload, bool sync) {
            // Materialized so the input is enumerated only once and its count can size the result
            // list.
            var collection = schemeItemsList.ToList();
            var items = new List<ItemContent>(collection.Count);
            foreach (var item in collection) {
                byte[] content = null;
                if (withUpload) {
                    content = item.Content;
                } else if (item.ServerItem != null) {
                    content = item.ServerItem.Content;
                }

                if (content != null) {
                    items.Add(new ItemContent(IsSpecial(item.SectionType) ? schemeId : item.Guid, item.SectionType, content));
                }
            }

            // All items go to the chosen store in a single call.
            GetStorage(sync).SaveItems(schemeId, items);
        }

        /// <summary>
        /// The revision lives only in the sync store, matching GetSchemeLastRevision.
        /// </summary>
        public void SaveSchemeLastRevision(Guid schemeId, int revisionNumber) {
            GetStorage(true).SaveLastRevision(schemeId, revisionNumber);
        }

        /// <summary>
        /// A section supplies its own type and id. A file takes the type of the section in the same
        /// list whose Id equals its ParentId, or Unknown if there is none. An item that still has
        /// an empty id after the special-type substitution is not saved.
        /// </summary>
        protected void SaveItems(Guid schemeId, bool sync, List<SchemeItem> schemeItems) {
            var items = new List<ItemContent>(schemeItems.Count);
            foreach (var schemeItem in schemeItems) {
                var sectionType = SectionType.Unknown;
                var guid = Guid.Empty;

                if (schemeItem is SchemeSection section) {
                    sectionType = section.SectionType;
                    guid = section.Id;
                } else {
                    var schemeFile = schemeItem as SchemeFile;
                    if (schemeFile != null) {
                        // This is a linear search of the whole list for each file, so the parent
                        // section must be in the same batch to give the file a type.
                        var parentSection = schemeItems.OfType<SchemeSection>()
                                                       .FirstOrDefault(s => s.Id == schemeFile.ParentId);
                        sectionType = parentSection
                                          ?.SectionType
                                      ?? SectionType.Unknown;
                        guid = schemeFile.Id;
                    }
                }

                // For example, a Security section sent with Guid.Empty becomes keyed by schemeId,
                // while a Scheme section with Guid.Empty stays empty and is skipped below.
                if (guid == Guid.Empty && sectionType != SectionType.Unknown) {
                    if (IsSpecial(sectionType)) {
                        guid = schemeId;
                    }
                }

                if (guid != Guid.Empty) {
                    items.Add(new ItemContent(guid, sectionType, schemeItem.Content));
                }
            }

            GetStorage(sync).SaveItems(schemeId, items);
        }

        /// <summary>
        /// Info, Settings and Security are stored once per scheme, so they are keyed by the scheme
        /// id rather than by an item id.
        /// </summary>
        protected bool IsSpecial(SectionType sectionType) {
            if (sectionType == SectionType.Info
                || sectionType == SectionType.Settings) {
                return true;
            }

            return sectionType == SectionType.Security;
        }

        public void DeleteSchemeItems(Guid schemeId, IEnumerable<IServerSyncItem> schemeItemsList) {
            RemoveItems(schemeId, false, schemeItemsList);
        }

        public void DeleteSyncSchemeItems(Guid schemeId, IEnumerable<IServerSyncItem> schemeItemsList) {
            RemoveItems(schemeId, true, schemeItemsList);
        }

        /// <summary>
        /// Removes the whole scheme from the working store; the sync copy and its revision are
        /// removed by the two methods below.
        /// </summary>
        public void DeleteScheme(Guid schemeId) {
            GetStorage().RemoveScheme(schemeId);
        }

        public void DeleteSyncScheme(Guid schemeId) {
            GetStorage(true).RemoveScheme(schemeId);
        }

        public void DeleteSchemeLastRevision(Guid schemeId) {
            GetStorage(true).RemoveLastRevision(schemeId);
        }

        /// <summary>
        /// Only the id and section type identify an item to remove, so no content is built. The
        /// projection is lazy and is enumerated by the store.
        /// </summary>
        private void RemoveItems(Guid schemeId, bool sync, IEnumerable<IServerSyncItem> items) {
            var itemsToDelete = items.Select(e => new ItemContent(e.Guid, e.SectionType));
            GetStorage(sync).RemoveItems(schemeId, itemsToDelete);
        }

        /// <summary>
        /// With no argument this returns the working store, which the read, save and delete methods
        /// without a sync suffix rely on.
        /// </summary>
        private ISchemeContentStorage GetStorage(bool sync = false) {
            return sync
                       ? _SyncSchemeContentStorage
                       : _SchemeContentStorage;
        }
    }
}
