/*
 * Converts scheme sections and files between the server types and one flat item shape. Implicit
 * operators copy fields each way, and the IsGroup flag decides which server type is built on the
 * way back. Rights are derived on each read from the server's user-rights list. The extension
 * methods build flat lists with all sections first and then the files. Each file whose parent
 * section is in the same batch takes that section's type and rights.
 */
using AutoGRAPHShell.Classes;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;
using System.Collections.Generic;
using System.Linq;
using Version5 = ServerProtocol.Universal.Version5;
using Version5Shared = ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public class ServerSchemeItem : IServerSyncBasic
    {
        #region Properties

        public Guid Guid { get; set; }

        public Guid ParentGuid { get; set; }

        public string FileName { get; set; }

        public Version5Shared.SectionType SectionType { get; set; }

        public bool IsGroup { get; set; }

        public byte[] Content { get; set; }

        public int Size { get; set; }

        public string Hash { get; set; }

        public List<UserRight> ServerRights { get; set; }

        /// <summary>
        /// Worked example: Read allowed but Write not gives CanRead alone. A null list, or one that
        /// allows neither, ends with no bits set.
        /// </summary>
        public SchemeItemsRights Rights
        {
            get
            {
                SchemeItemsRights rights = 0;
                if (ServerRights != null)
                {
                    if (Version5.SchemeItems.SchemeItemRightsHolderImplements.May(ServerRights,
                        RightType.Read) == RightStateAdvanced.Abled)
                        rights |= SchemeItemsRights.CanRead;
                    if (Version5.SchemeItems.SchemeItemRightsHolderImplements.May(ServerRights,
                        RightType.Write) == RightStateAdvanced.Abled)
                        rights |= SchemeItemsRights.CanWrite;
                }

                // An empty flag set is turned into the explicit CanNothing value, so callers never
                // see zero.
                if (rights == 0)
                    rights = SchemeItemsRights.CanNothing;
                return rights;
            }
            // Assigned values are dropped, because the value is always rebuilt from ServerRights.
            set {}
        }
        #endregion
        
        public override string ToString()
        {
            return string.Format("Имя файла = {0}; Id = {1}; ParentId = {2}; Тип схемы = {3};" +
                " Размер = {4}; Размер = '{5}'", FileName, Guid, ParentGuid, SectionType, Size, Hash);
        }

        /// <summary>
        /// Files carry no name in this mapping, so FileName is set to the file's id as text, and
        /// IsGroup is false.
        /// </summary>
        public static implicit operator ServerSchemeItem(SchemeFile file)
        {
            return new ServerSchemeItem
            {
                Guid = file.Id,
                ParentGuid = file.ParentId,
                FileName = file.Id.ToString(),
                IsGroup = false,
                SectionType = file.SectionType,
                Content = file.Content,
                Size = file.Size,
                Hash = file.Hash,
                ServerRights = file.Rights
            };
        }
        /// <summary>
        /// A section keeps its own name, and IsGroup is set to true so the reverse conversion turns
        /// it back into a SchemeSection.
        /// </summary>
        public static implicit operator ServerSchemeItem(SchemeSection section)
        {
            return new ServerSchemeItem
            {
                Guid = section.Id,
                ParentGuid = section.ParentId,
                FileName = section.Name,
                SectionType = section.SectionType,
                IsGroup = true,
                Content = section.Content,
                Size = section.Size,
                Hash = section.Hash,
                ServerRights = section.Rights
            };
        }

        /// <summary>
        /// Only the group branch copies FileName back as Name. For files the name is not carried,
        /// so the id-based FileName set on the way in has no effect here.
        /// </summary>
        public static implicit operator SchemeItem(ServerSchemeItem item)
        {
            if (item.IsGroup)
                return new SchemeSection
                {
                    Id = item.Guid,
                    ParentId = item.ParentGuid,
                    Name = item.FileName,
                    SectionType = item.SectionType,
                    Content = item.Content,
                    Size = item.Size,
                    Hash = item.Hash,
                    Rights = item.ServerRights
                };
            return new SchemeFile
            {
                Id = item.Guid,
                ParentId = item.ParentGuid,
                SectionType = item.SectionType,
                Content = item.Content,
                Size = item.Size,
                Hash = item.Hash,
                Rights = item.ServerRights
            };
        }
    }

    public static class SchemeServerItemExtenders
    {
        public static List<ServerSchemeItem> ToServerSchemeItemList(this SchemeStructure structure)
        {
            return SchemeItemsToServerSchemeItemsList(structure.Sections, structure.Files);
        }

        public static List<ServerSchemeItem> ToSchemeItemsList(this List<SchemeItem> schemeItems)
        {
            // OfType splits the mixed list by runtime type. Items that are neither SchemeSection
            // nor SchemeFile are dropped.
            return SchemeItemsToServerSchemeItemsList(schemeItems.OfType<SchemeSection>().ToList(), schemeItems.OfType<SchemeFile>().ToList());
        }

        private static List<ServerSchemeItem> SchemeItemsToServerSchemeItemsList(List<SchemeSection> sections, List<SchemeFile> files)
        {
            var serverList = new List<ServerSchemeItem>();

            // Each section goes through the implicit section operator, so it is flagged as a
            // group.
            foreach (var section in sections)
                serverList.Add(section);

            foreach (var file in files)
            {
                ServerSchemeItem serverFile = file;
                // The parent is searched among the sections of this same call only. If two
                // sections share an id, the first one wins, and a file whose parent is absent
                // keeps its own type and rights.
                var parentSection = sections.FirstOrDefault(s => s.Id == file.ParentId);
                if (parentSection != null)
                {
                    serverFile.SectionType = parentSection.SectionType;
                    // The file's own rights are replaced by the parent section's list, so the
                    // file's Rights mirror its section.
                    serverFile.ServerRights = parentSection.Rights;
                }
                serverList.Add(serverFile);
            }

            return serverList;
        }

        /// <summary>
        /// Each element passes through the implicit operator, so groups become SchemeSection
        /// objects and everything else becomes SchemeFile.
        /// </summary>
        public static List<SchemeItem> ToSchemeItemsList(this IEnumerable<ServerSchemeItem> serverSchemeItems)
        {
            return serverSchemeItems.Select(e => (SchemeItem)e).ToList();
        }
    }
}
