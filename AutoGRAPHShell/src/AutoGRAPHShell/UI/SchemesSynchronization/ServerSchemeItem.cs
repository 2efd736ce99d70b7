/*
 * A flat transfer item that stands for either a scheme section (IsGroup true) or a scheme file. It
 * is converted implicitly from SchemeSection and SchemeFile, and back to SchemeItem. Rights is
 * derived from ServerRights by checking the read and write permissions on calculation items. Round
 * trips keep Id, parent, section type, content, size, hash and rights.
 */
using System;
using System.Collections.Generic;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public class ServerSchemeItem : IServerSyncBasic
    {
        public Guid Guid { get; set; }
        public Guid ParentGuid { get; set; }
        public string FileName { get; set; }
        public SectionType SectionType { get; set; }
        public bool IsGroup { get; set; }
        public byte[] Content { get; set; }
        public int Size { get; set; }
        public string Hash { get; set; }

        public List<UserRight> ServerRights { get; set; }
        /// <summary>
        /// Example: ServerRights that permit read but not write give CanRead only, and null
        /// ServerRights give CanNothing. Only a Permit state adds a flag; any other
        /// RightStateAdvanced value adds nothing.
        /// </summary>
        public SchemeItemsRights Rights
        {
            get
            {
                var rsl = SchemeItemsRights.CanNothing;
                if ( ServerRights != null)
                {
                    var readState = ServerRights.May(RightType.CalculationItemRead);
                    if (readState == RightStateAdvanced.Permit)
                        rsl |= SchemeItemsRights.CanRead;
                    var writeState = ServerRights.May(RightType.CalculationItemWrite);
                    if (writeState == RightStateAdvanced.Permit)
                        rsl |= SchemeItemsRights.CanWrite;
                }
                return rsl;
            }
            // The setter discards assigned values, so Rights changes only through ServerRights.
            set{}
        }

        public override string ToString()
        {
            return string.Format("FileName={0}; Guid={1}; Parent={2}; Section={3}; Size={4} Hash={5}", FileName, Guid, ParentGuid, SectionType, Size, Hash);
        }

        /// <summary>
        /// A file has no name of its own here, so FileName is filled with the text of its Id.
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

        public static implicit operator SchemeItem(ServerSchemeItem item)
        {
            // IsGroup picks the target type. True yields a SchemeSection that takes FileName as
            // its Name. False yields a SchemeFile, and FileName is dropped.
            if (item.IsGroup)
            { 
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
            }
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
}
