/*
 * Helpers for scheme synchronization: turning sync elements into protocol scheme items, finding
 * the rights an item inherits from its parents, and marking a group's descendants for deletion
 * everywhere.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Universal.Version5;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public static class SyncExtensions
    {
        public static List<SchemeItem> ConvertToSchemeItems(this IEnumerable<IServerSyncBasic> syncElementsStore)
        {
            var list = new List<SchemeItem>();
            // Sorting on !IsGroup puts groups, whose key is false, before files, so sections
            // appear ahead of the files they may contain.
            foreach (var syncElement in syncElementsStore.OrderBy(e => !e.IsGroup))
            {
                list.Add(syncElement.IsGroup
                    ? (SchemeItem) new SchemeSection(syncElement.ParentGuid, syncElement.Guid, syncElement.FileName,
                        syncElement.SectionType, syncElement.Content)
                    : new SchemeFile(syncElement.ParentGuid, syncElement.Guid, syncElement.Content)
                        {SectionType = syncElement.SectionType});
            }
            return list;
        }

        /// <summary>
        /// Walks up the ParentGuid chain. The first ancestor found in the server structure supplies
        /// the rights, and a root or unresolved parent yields CanNothing.
        /// </summary>
        public static SchemeItemsRights GetParentsRights(this IServerSyncItem item, Dictionary<Guid, ServerSchemeItem> structure, Dictionary<Guid, IServerSyncItem> localSchemeItems)
        {
            if (item.ParentGuid == Guid.Empty)
                return SchemeItemsRights.CanNothing;

            ServerSchemeItem parentItem;
            var parentLocalItem = structure.TryGetValue(item.ParentGuid, out parentItem)
                ? (ServerSchemeItem) parentItem
                : null;

            if(parentLocalItem != null)
                return parentLocalItem.Rights;

            // A parent that is not on the server is looked up locally, and the walk continues from
            // it.
            var parentSyncItem = localSchemeItems.TryGetValue(item.ParentGuid, out var value) ? value : null;

            if (parentSyncItem == null)
                return SchemeItemsRights.CanNothing;

            return GetParentsRights(parentSyncItem, structure, localSchemeItems);
        }

        /// <summary>
        /// Marks every descendant of the group for deletion on the server, local and sync sides,
        /// recursing into subgroups. The group itself is not changed.
        /// </summary>
        public static void SetDeleted(List<ElementsStoreSync> syncList, ElementsStoreSync group)
        {
            foreach (var elementStoreSync in syncList.Where(e => e.ParentGuid == group.Guid))
            {
                // When a server copy exists, the child's parent is reset to the server's parent.
                if (elementStoreSync.ServerItem != null)
                    elementStoreSync.ParentGuid = elementStoreSync.ServerItem.ParentGuid;
                elementStoreSync.SyncResult = SyncResult.DeleteFromServer | SyncResult.DeleteFromLocal | SyncResult.DeleteFromSync;
                if (elementStoreSync.IsGroup)
                    SetDeleted(syncList, elementStoreSync);
            }
        }
    }
}
