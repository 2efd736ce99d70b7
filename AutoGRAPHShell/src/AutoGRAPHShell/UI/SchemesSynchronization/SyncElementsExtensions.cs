using System.Collections.Generic;
using System.IO;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public static class SyncElementsExtensions
    {
        /// <summary>
        /// The items downloaded from the server as sync items of their store type (the scheme and security
        /// items get their own store types; an element file is read as the local store reads it), each
        /// holding the server's content, place and rights.
        /// </summary>
        public static List<IServerSyncItem> ConvertToSyncElements(this IEnumerable<ServerSchemeItem> serverItems)
        {
            var result = new List<IServerSyncItem>();
            foreach (var serverItem in serverItems)
            {
                IServerSyncItem item;
                switch (serverItem.SectionType)
                {
                    case SectionType.Scheme:
                        item = new SchemeStoreSync(serverItem.Guid, serverItem.Content);
                        break;
                    case SectionType.Security:
                        item = new SecurityStoreSync(serverItem.Guid, serverItem.Content);
                        break;
                    default:
                        if (!serverItem.IsGroup && serverItem.Content != null)
                        {
                            using (var stream = new MemoryStream(serverItem.Content))
                                item = new ElementsStoreSync(stream, serverItem.SectionType);
                        }
                        else
                        {
                            item = new ElementsStoreSync(serverItem) { Content = serverItem.Content };
                        }
                        break;
                }

                item.Guid = serverItem.Guid;
                item.ParentGuid = serverItem.ParentGuid;
                item.IsGroup = serverItem.IsGroup;
                item.Rights = serverItem.Rights;
                result.Add(item);
            }

            return result;
        }
    }
}
