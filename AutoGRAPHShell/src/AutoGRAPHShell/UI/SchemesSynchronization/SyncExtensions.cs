/*
 * Helpers for scheme synchronization items. They turn sync entries into protocol scheme items with
 * groups first, and create an empty counterpart chosen by section type. They also find the rights
 * inherited from the nearest ancestor known to the server structure, and flag every descendant of
 * a group for deletion on all sides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
	public static class SyncExtensions
	{
		public static List<SchemeItem> ConvertToSchemeItems(this IEnumerable<IServerSyncBasic> syncElementsStore)
		{
			var schemeItems = new List<SchemeItem>();
			// False sorts before true, so groups come first; OrderBy is stable, so order within
			// each kind is kept.
			foreach (var sync in syncElementsStore.OrderBy(e => !e.IsGroup))
			{
				schemeItems.Add(sync.IsGroup
					? new SchemeSection(sync.ParentGuid, sync.Guid, sync.FileName, sync.SectionType, sync.Content)
					: (SchemeItem)new SchemeFile(sync.ParentGuid, sync.Guid, sync.Content) { SectionType = sync.SectionType });
			}

			return schemeItems;
		}

		public static IServerSyncItem CreateEmptyCopy(this IServerSyncItem item)
		{
			IServerSyncItem emptyItem = null;
			switch (item.SectionType)
			{
				case SectionType.Scheme:
					emptyItem = new SchemeStoreSync(item.Guid);
					break;
				case SectionType.Security:
					emptyItem = new SecurityStoreSync(item.Guid);
					break;
				default:
					emptyItem = new ElementsStoreSync(item);
					break;
			}

			return emptyItem;
		}

		public static SchemeItemsRights GetParentsRights(this IServerSyncItem item, Dictionary<Guid, ServerSchemeItem> structure, Dictionary<Guid, IServerSyncItem> localSchemeItems)
		{
			if (item.ParentGuid == Guid.Empty)
			{
				return SchemeItemsRights.CanNothing;
			}

			// The server structure wins at each level. A parent known only locally defers to its
			// own parent, and a root or unknown parent yields CanNothing.
			var structureItem = structure.TryGetValue(item.ParentGuid, out var e) ? e : null;
			if (structureItem != null)
			{
				return structureItem.Rights;
			}

			var parentItem = localSchemeItems.TryGetValue(item.ParentGuid, out var l) ? l : null;
			if (parentItem == null)
			{
				return SchemeItemsRights.CanNothing;
			}
			
			return parentItem.GetParentsRights(structure, localSchemeItems);
		}

		
		public static void SetDeleted(this List<ElementsStoreSync> syncList, ElementsStoreSync group)
		{
			foreach (var i in syncList.Where(e => e.ParentGuid == group.Guid))
			{
				if (i.ServerItem != null)
				{
					// Children with a server copy are moved back under their server parent before
					// being flagged.
					i.ParentGuid = i.ServerItem.ParentGuid;
				}
				i.SyncResult = SyncResult.DeleteFromServer | SyncResult.DeleteFromLocal | SyncResult.DeleteFromSync;
				
				if (i.IsGroup)
				{
					// Recursion carries the deletion through nested groups.
					SetDeleted(syncList, i);
				}
			}
		}
	}
}
