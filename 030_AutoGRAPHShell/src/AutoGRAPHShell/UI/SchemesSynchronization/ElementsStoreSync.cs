/*
 * Holds one scheme element or group while it is synchronised between the server copy, the copy
 * recorded at the last successful sync and the local copy. Content is a GZip-compressed binary
 * record: a 4-byte type flag, the length-prefixed UTF-16 name, the element GUID and the parent
 * GUID, then, for elements only, two length-prefixed KML XML blocks, and finally a settings count,
 * one 8-byte size per setting and the setting blobs. ParseFromStream reads this layout into the
 * inherited fields and settingsList, and GetContent writes it back. Synchronize uses the presence
 * of ServerItem, ServerSyncItem and LocalItem to choose a SyncResult, and when copies conflict it
 * merges them field by field before rebuilding Content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.SchemesSynchronization;
using KML;
using ServerProtocol.Universal.Version5.SchemeItems;
using SectionType = ServerProtocol.Universal.Version5.SchemeItems.SectionType;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    /// <summary>
    /// Класс используется в процедуре синхронизации схемы с сервера
    /// </summary>
    public class ElementsStoreSync : ElementStore, IServerSyncItem
    {
        /// <summary>
        /// Setting blobs in the order they appear in the serialized record. ParseFromStream
        /// rebuilds this list, Synchronize replaces it with the merged list, and GetContent writes
        /// it out.
        /// </summary>
        internal List<SettingsSync> settingsList = new List<SettingsSync>();

        /// <summary>
        /// Идентификатор записи
        /// </summary>
        public Guid Guid
        {
            get => GUID;
            // ReSharper disable once UnusedMember.Global
            set => GUID = value;
        }

        /// <summary>
        /// Идентификатор родительской группы
        /// </summary>
        public Guid ParentGuid
        {
            get => ParentGUID;
            set => ParentGUID = value;
        }

        /// <summary>
        /// The compressed serialized record, not the decompressed payload.
        /// </summary>
        private byte[] _content;

        private bool isGroup;

        private readonly SectionType sectionType;

        /// <summary>
        /// SHA1 of Content. Synchronize compares it with ServerItem.Hash to decide whether an
        /// upload is needed.
        /// </summary>
        private string hash;

        private SyncResult syncResult;

        /// <summary>
        /// Copy received from the server. A non-null value adds SyncType.Server.
        /// </summary>
        private IServerSyncBasic serverItem;

        /// <summary>
        /// Copy stored at the last successful sync. A non-null value adds SyncType.ServerSync.
        /// </summary>
        private IServerSyncBasic serverSyncItem;

        /// <summary>
        /// Copy read from the local computer. A non-null value adds SyncType.Local.
        /// </summary>
        private IServerSyncBasic localItem;

        private SchemeItemsRights rights;

        /// <summary>
        /// Признак является ли узел группой элементов
        /// </summary>
        public bool IsGroup
        {
            get => isGroup;

            set => isGroup = value;
        }

        /// <summary>
        /// Данные элемента
        /// </summary>
        public byte[] Content
        {
            get => _content;

            set
            {
                _content = value;
                // Assigning a new array is what keeps Hash in step with Content. Changing the
                // bytes of the current array in place leaves Hash as it was, and Hash also has its
                // own public setter.
                Hash = value.GetSha1Hash();
            }
        }

        /// <summary>
        /// Groups are named by Name. Elements are named by GUID plus a section extension, so a Maps
        /// element becomes the GUID text followed by ".MP".
        /// </summary>
        public string FileName =>
            IsGroup
                ? Name
                : GUID + GetExtension();

        private string GetExtension()
        {
            switch (SectionType)
            {
                case SectionType.Tasks:
                    return ".IG";
                case SectionType.Digitals:
                    return ".DK";
                case SectionType.Blocks:
                    return ".AS";
                case SectionType.Maps:
                    return ".MP";
                case SectionType.Messages:
                    return ".MC";
                default:
                    // Only these five sections have an extension, so FileName throws for an
                    // element in any other section. It does not throw for a group.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Тип секции
        /// </summary>
        public SectionType SectionType => sectionType;

        /// <summary>
        /// Хэш (SHA1) файла содержащего схему верхнего уровня
        /// </summary>
        public string Hash
        {
            get => hash;
            set => hash = value;
        }

        /// <summary>
        /// Результат синхронизации
        /// </summary>
        public SyncResult SyncResult
        {
            get => syncResult;
            set => syncResult = value;
        }

        /// <summary>
        /// Тип синхронизации
        /// </summary>
        public SyncType SyncType
        {
            get
            {
                // The result is a bit set with one flag per copy that is present. For example,
                // server and local copies with no sync record give Server | Local, and Synchronize
                // switches on that combination.
                SyncType buff = SyncType.None;

                if (ServerItem != null)
                    buff |= SyncType.Server;

                if (ServerSyncItem != null)
                    buff |= SyncType.ServerSync;

                if (LocalItem != null)
                    buff |= SyncType.Local;

                return buff;
            }
        }

        /// <summary>
        /// Данные элемента полученные с сервера
        /// </summary>
        public IServerSyncBasic ServerItem
        {
            get => serverItem;
            set => serverItem = value;
        }

        /// <summary>
        /// Данные успешного выполнения синхронизации
        /// </summary>
        public IServerSyncBasic ServerSyncItem
        {
            get => serverSyncItem;
            set => serverSyncItem = value;
        }

        /// <summary>
        /// Данные элемента полученные с локального компьютера
        /// </summary>
        public IServerSyncBasic LocalItem
        {
            get => localItem;
            set => localItem = value;
        }

        /// <summary>
        /// Права на операции с элементом (задаётся только на сервере и передаётся только с сервера)
        /// </summary>
        public SchemeItemsRights Rights
        {
            get => rights;
            set => rights = value;
        }

        #region Конструкторы

        /// <summary>
        /// The stream must support Position and Length. It is parsed first, and then its raw
        /// compressed bytes are kept as Content, so Hash is taken over the bytes exactly as they
        /// were received.
        /// </summary>
        public ElementsStoreSync(Stream stream, SectionType sectionType, bool onlyHeader = false)
        {
            this.sectionType = sectionType;

            // ParseFromStream opens its GZipStream with leaveOpen, so the stream is still usable
            // for the rewind and raw read that follow.
            ParseFromStream(stream, onlyHeader);

            stream.Position = 0;

            var buff = new byte[stream.Length];

            stream.Read(buff, 0, (int)stream.Length);
            Content = buff;
        }

        /// <summary>
        /// Copies the identity and group flag from an existing store. KML data is taken only when
        /// the store is an ElementStore. sectionType is left at its default unless a chaining
        /// constructor sets it.
        /// </summary>
        protected ElementsStoreSync(GroupStore groupStore)
        {
            Name = groupStore.Name;
            GUID = groupStore.GUID;
            ParentGUID = groupStore.ParentGUID;
            IsGroup = groupStore.IsGroup();

            if (groupStore is ElementStore elementStore)
            {
                kmlObject = elementStore.GetKmlBaseObject();
                kmlStyle = elementStore.GetKmlStyle();
            }
        }

        /// <summary>
        /// Content is assigned after the identity is copied, and the assignment computes Hash. The
        /// bytes are not parsed, so settingsList stays empty.
        /// </summary>
        public ElementsStoreSync(GroupStore groupStore, SectionType sectionType, byte[] content)
            : this(groupStore)
        {
            this.sectionType = sectionType;
            Content = content;
        }

        /// <summary>
        /// Copies only the identity, the group flag and the section. Name, Content and Hash stay
        /// unset until Synchronize fills them.
        /// </summary>
        public ElementsStoreSync(IServerSyncBasic item)
        {
            Guid = item.Guid;
            ParentGuid = item.ParentGuid;
            IsGroup = item.IsGroup;
            sectionType = item.SectionType;
        }

        #endregion Конструкторы

        #region ParseMethods

        /// <summary>
        /// Wraps the array in a MemoryStream so the stream parser can be reused. The stream is
        /// disposed once parsing ends.
        /// </summary>
        public void ParseFromData(byte[] buff, bool onlyHeader = false)
        {
            using (var memoryReader = new MemoryStream(buff))
            {
                ParseFromStream(memoryReader, onlyHeader);
            }
        }

        /// <summary>
        /// Выполняет разбор ранее сформированного потока с данными описывающих схему и её настройки.
        /// </summary>
        /// <param name="stream">Поток для чтения данных</param>
        /// <param name="onlyHeader">Выполнить чтение только заголовка</param>
        public void ParseFromStream(Stream stream, bool onlyHeader = false)
        {
            byte[] bytes;

            // The whole decompressed payload is buffered in memory in 4096-byte chunks, so the
            // length checks below can compare against the real remaining size.
            using (var reader = new GZipStream(stream, CompressionMode.Decompress, true))
            using (var stream1 = new MemoryStream())
            {
                var buff = new byte[4096];

                int readCount;

                while ((readCount = reader.Read(buff, 0, buff.Length)) > 0)
                {
                    stream1.Write(buff, 0, readCount);
                }

                stream1.Position = 0;

                // The first four bytes are the type flag. They come before the name and GUID
                // fields, and GetContent writes them in the same order.
                bytes = new byte[4];
                stream1.Read(bytes, 0, bytes.Length);

                ReadHeaders(stream1);

                // A flag of 0 means a group. This matches GetContent, which writes 0 for groups
                // and 1 for elements.
                IsGroup = bytes.GetIntsFromBytes()[0] == 0;

                // With onlyHeader set, only the name, the GUIDs and the group flag are refreshed.
                // The KML fields and settingsList keep their previous values.
                if (!onlyHeader)
                {
                    // Groups carry no KML blocks, so for them the settings count follows the
                    // parent GUID directly.
                    if (!IsGroup)
                        ReadKmlSettings(stream1);

                    var buffCount = new byte[4];

                    if (stream1.Read(buffCount, 0, buffCount.Length) < buffCount.Length)
                        throw new Exception(Strings.Strings.MsgBodyReadError);

                    var count = buffCount.GetIntsFromBytes()[0];

                    // The size table is checked before it is allocated. The long cast keeps the
                    // product from overflowing in the check; for example, a count of 3 needs 24
                    // more bytes.
                    EnsureAvailable(stream1, (long)count * 8);

                    var bytesLong = new byte[count * 8];

                    if (stream1.Read(bytesLong, 0, bytesLong.Length) < bytesLong.Length)
                        throw new Exception(Strings.Strings.MsgBodyReadError);

                    var longs = bytesLong.GetLongsFromBytes();

                    // The list is cleared so that parsing the same item again, as Synchronize
                    // does, does not duplicate its settings.
                    settingsList.Clear();

                    var byteArrays = new byte[count][];

                    for (var i = 0; i < count; i++)
                    {
                        // Each blob size is checked against the remaining bytes before its array
                        // is allocated, so a corrupt size fails with the read error.
                        EnsureAvailable(stream1, longs[i]);

                        byteArrays[i] = new byte[longs[i]];

                        if (stream1.Read(byteArrays[i], 0, byteArrays[i].Length) < byteArrays[i].Length)
                            throw new Exception(Strings.Strings.MsgBodyReadError);

                        // The first four bytes of each blob are its SettingsType as an int. The
                        // blob is stored whole, including those four bytes.
                        var buff4 = new byte[4];

                        for (var j = 0; j < buff4.Length; j++)
                            buff4[j] = byteArrays[i][j];

                        var type = (SettingsType)BitConverter.ToInt32(buff4, 0);

                        settingsList.Add(new SettingsSync(byteArrays[i], type));
                    }
                }
            }
        }

        /// <summary>
        /// Rejects a negative length, and on a seekable stream any length beyond the remaining
        /// bytes. For example, with Length 100 and Position 90, a length of 12 throws. A
        /// non-seekable stream gets only the negativity check.
        /// </summary>
        private static void EnsureAvailable(Stream stream, long length)
        {
            if (length < 0 || (stream.CanSeek && length > stream.Length - stream.Position))
                throw new Exception(Strings.Strings.MsgBodyReadError);
        }

        /// <summary>
        /// Reads three length-prefixed fields in order: name, GUID and parent GUID. The properties
        /// are assigned only after all three are read, so a failed read leaves Name and GUID
        /// unchanged.
        /// </summary>
        protected void ReadHeaders(MemoryStream stream)
        {
            byte[] buffCount = new byte[4];

            if (stream.Read(buffCount, 0, buffCount.Length) < buffCount.Length)
                throw new Exception(Strings.Strings.MsgBodyReadError);

            EnsureAvailable(stream, buffCount.GetIntsFromBytes()[0]);

            var name = new byte[buffCount.GetIntsFromBytes()[0]];

            if (stream.Read(name, 0, name.Length) < name.Length)
                throw new Exception(Strings.Strings.MsgBodyReadError);

            var buffGuid = new byte[4];

            if (stream.Read(buffGuid, 0, buffGuid.Length) < buffGuid.Length)
                throw new Exception(Strings.Strings.MsgBodyReadError);

            EnsureAvailable(stream, buffGuid.GetIntsFromBytes()[0]);

            var guid = new byte[buffGuid.GetIntsFromBytes()[0]];

            if (stream.Read(guid, 0, guid.Length) < guid.Length)
                throw new Exception(Strings.Strings.MsgBodyReadError);

            var buffParentGuid = new byte[4];

            if (stream.Read(buffParentGuid, 0, buffParentGuid.Length) < buffParentGuid.Length)
                throw new Exception(Strings.Strings.MsgBodyReadError);

            EnsureAvailable(stream, buffParentGuid.GetIntsFromBytes()[0]);

            var parentGuid = new byte[buffParentGuid.GetIntsFromBytes()[0]];

            if (stream.Read(parentGuid, 0, parentGuid.Length) < parentGuid.Length)
                throw new Exception(Strings.Strings.MsgBodyReadError);

            // UTF-16 little-endian, the same encoding GetContent uses to write the name.
            Name = Encoding.Unicode.GetString(name);
            // new Guid(byte[]) needs exactly 16 bytes and throws ArgumentException otherwise.
            GUID = new Guid(guid);
            ParentGUID = new Guid(parentGuid);
        }

        /// <summary>
        /// Выполняет попытку чтения настроек KML из указанного потока с записанным stream
        /// </summary>
        /// <param name="stream">Поток для чтения данных</param>
        protected void ReadKmlSettings(Stream stream)
        {
            //-Чтение KMLObject-----------------------
            byte[] buffKml = new byte[4];

            if (stream.Read(buffKml, 0, buffKml.Length) < buffKml.Length)
                throw new Exception(Strings.Strings.MsgBodyReadError);

            // Same length-prefix pattern as the header fields: a 4-byte length, a bounds check,
            // then the UTF-16 XML text.
            EnsureAvailable(stream, buffKml.GetIntsFromBytes()[0]);

            var kmlXElement = new byte[buffKml.GetIntsFromBytes()[0]];

            if (stream.Read(kmlXElement, 0, kmlXElement.Length) < kmlXElement.Length)
                throw new Exception(Strings.Strings.MsgBodyReadError);

            var element = System.Xml.Linq.XElement.Parse(Encoding.Unicode.GetString(kmlXElement));

            // An element whose local name is Strings.Missing is the placeholder GetContent writes
            // for a null object, so it is mapped back to null.
            kmlObject = element.Name.LocalName == Strings.Strings.Missing
                ? null
                : KMLBaseObject.Parse(element);

            //-Чтение KMLStyle-----------------------
            byte[] buffKmlStyle = new byte[4];

            if (stream.Read(buffKmlStyle, 0, buffKmlStyle.Length) < buffKmlStyle.Length)
                throw new Exception(Strings.Strings.MsgBodyReadError);

            EnsureAvailable(stream, buffKmlStyle.GetIntsFromBytes()[0]);

            var kmlStyleXElement = new byte[buffKmlStyle.GetIntsFromBytes()[0]];

            if (stream.Read(kmlStyleXElement, 0, kmlStyleXElement.Length) < kmlStyleXElement.Length)
                throw new Exception(Strings.Strings.MsgBodyReadError);

            var elementStyle = System.Xml.Linq.XElement.Parse(Encoding.Unicode.GetString(kmlStyleXElement));

            // The same placeholder rule applies to the style.
            kmlStyle = elementStyle.Name.LocalName == Strings.Strings.Missing ? null : new KMLStyle(elementStyle);
        }

        #endregion ParseMethods

        /// <summary>
        /// Возвращает массив данных
        /// </summary>
        /// <returns></returns>
        private byte[] GetContent()
        {
            using (var stream = new MemoryStream())
            {
                // Closing the GZipStream flushes the compressed trailer and also closes the
                // MemoryStream. MemoryStream still returns its buffer after it is closed, which is
                // why the bytes are taken only after this block.
                using (var writer = new GZipStream(stream, CompressionMode.Compress))
                {
                    try
                    {
                        var isGroup = IsGroup;
                        // An element is written as 1 and a group as 0, the inverse test of the one
                        // in ParseFromStream.
                        var buff = BitConverter.GetBytes(!isGroup ? 1 : 0);

                        writer.Write(buff, 0, buff.Length); //Тип

                        buff = Encoding.Unicode.GetBytes(Name);

                        //длина имени
                        var buff2 = BitConverter.GetBytes(buff.Length);

                        writer.Write(buff2, 0, buff2.Length);
                        writer.Write(buff, 0, buff.Length);

                        //GUID элемента
                        var guid = GUID.ToByteArray();

                        //длина GUID
                        buff2 = BitConverter.GetBytes(guid.Length);

                        writer.Write(buff2, 0, buff2.Length);
                        writer.Write(guid, 0, guid.Length);

                        //GUID родителя
                        var parentGuid = ParentGUID.ToByteArray();

                        //длина GUID
                        buff2 = BitConverter.GetBytes(parentGuid.Length);

                        writer.Write(buff2, 0, buff2.Length);
                        writer.Write(parentGuid, 0, parentGuid.Length);

                        // The KML blocks are written only for elements, mirroring the IsGroup
                        // check in ParseFromStream.
                        if (!isGroup)
                        {
                            //kmlObject
                            var xElementKmlObject = kmlObject != null
                                ? kmlObject.ToXElement()
                                : new System.Xml.Linq.XElement(Strings.Strings.Missing);

                            var tempKmlObjContent =
                                Encoding.Unicode.GetBytes(
                                    xElementKmlObject.ToString(System.Xml.Linq.SaveOptions.DisableFormatting));

                            //длина kmlObject
                            var kmlObjSizeContent = BitConverter.GetBytes(tempKmlObjContent.Length);

                            writer.Write(kmlObjSizeContent, 0, kmlObjSizeContent.Length);
                            writer.Write(tempKmlObjContent, 0, tempKmlObjContent.Length);

                            //kmlStyle
                            var xElementKmlStyle = kmlStyle != null
                                ? kmlStyle.ToXElement()
                                : new System.Xml.Linq.XElement(Strings.Strings.Missing);

                            var tempKmlStyleContent =
                                Encoding.Unicode.GetBytes(
                                    xElementKmlStyle.ToString(System.Xml.Linq.SaveOptions.DisableFormatting));

                            //длина kmlStyle
                            var kmlStyleSizeContent = BitConverter.GetBytes(tempKmlStyleContent.Length);

                            writer.Write(kmlStyleSizeContent, 0, kmlStyleSizeContent.Length);
                            writer.Write(tempKmlStyleContent, 0, tempKmlStyleContent.Length);
                        }

                        // The settings are written as a count, then all sizes as longs, then the
                        // blobs in list order. ParseFromStream expects exactly this order.
                        var count = settingsList.Count;

                        var countBuff = BitConverter.GetBytes(count);

                        writer.Write(countBuff, 0, countBuff.Length);

                        var sizeContent = new long[count];

                        // The reverse loop fills the same indexes a forward loop would, so the
                        // size table still follows list order.
                        for (var i = count; i-- > 0;)
                            sizeContent[i] = settingsList[i].Content.Length;

                        var sizeContentBytes = sizeContent.GetBytesFromLongs();

                        writer.Write(sizeContentBytes, 0, sizeContentBytes.Length);

                        foreach (var settingsSync1 in settingsList)
                            writer.Write(settingsSync1.Content, 0, settingsSync1.Content.Length);
                    }
                    finally
                    {
                        // Close runs even when a write throws, so the compressed stream is always
                        // finalised before the buffer is read.
                        writer.Close();
                    }
                }

                return stream.ToArrayWithoutTime();
            }
        }

        /// <inheritdoc />
        public void Synchronize(GlobalSettings globalSettings, IElementSettingsSerializer serializer)
        {
            // Writing is allowed only when the CanWrite bit is set in the rights received from the
            // server.
            var canWrite = (Rights & SchemeItemsRights.CanWrite) == SchemeItemsRights.CanWrite;

            switch (SyncType)
            {
                // Only the server has the item, so it is new on the server. It is taken from there
                // and saved both locally and as the sync record.
                case SyncType.Server:
                    this.Content = this.ServerItem.Content;
                    // The name comes from the server item only if that item is an
                    // ElementsStoreSync; otherwise Name becomes null.
                    this.Name = (this.ServerItem as ElementsStoreSync)?.Name;
                    this.SyncResult = SyncResult.SaveToLocal | SyncResult.SaveToSync;
                    break;
                case SyncType.ServerSync:
                    // Only the sync record remains, which means the item was deleted on both
                    // sides, so only the record is dropped.
                    this.SyncResult = SyncResult.DeleteFromSync;
                    break;
                case SyncType.Local:
                    // The item exists only locally. It is uploaded only when writable; otherwise
                    // SyncResult is left as it was.
                    if (canWrite)
                    {
                        this.Name = (this.LocalItem as ElementsStoreSync)?.Name;
                        this.SyncResult = SyncResult.SaveToServer | SyncResult.SaveToSync;
                        this.Content = this.LocalItem.Content;
                    }

                    break;
                case SyncType.ServerSync | SyncType.Local:
                    // The sync record and the local copy exist but the server copy does not, so
                    // the item was removed on the server and is deleted locally too.
                    this.SyncResult = SyncResult.DeleteFromLocal | SyncResult.DeleteFromSync;
                    break;
                case SyncType.Server | SyncType.ServerSync:
                    // The local copy is gone while the server copy is known. When writable, the
                    // deletion is sent to the server; otherwise the item is restored from the
                    // server.
                    if (canWrite)
                    {
                        this.SyncResult = SyncResult.DeleteFromServer | SyncResult.DeleteFromSync;
                    }
                    else
                    {
                        this.Name = (this.ServerItem as ElementsStoreSync)?.Name;
                        this.SyncResult = SyncResult.SaveToLocal;
                        this.Content = this.ServerItem.Content;
                    }

                    break;
                // Three-way merge, used when both sides hold the item, with or without a sync
                // record.
                case SyncType.Local | SyncType.Server:
                case SyncType.Local | SyncType.ServerSync | SyncType.Server:
                    if (canWrite)
                    {
                        var item1 = this.ServerItem as ElementsStoreSync;

                        // Each copy is fully parsed from its Content, so its name, KML and
                        // settings fields reflect the actual bytes before they are compared.
                        item1?.ParseFromData(item1.Content);

                        var item2 = this.ServerSyncItem as ElementsStoreSync;

                        item2?.ParseFromData(item2.Content);

                        var item3 = this.LocalItem as ElementsStoreSync;

                        item3?.ParseFromData(item3.Content);

                        // If the local name equals the last synced name, the local side did not
                        // change it and the server name wins; otherwise the local name wins. For
                        // example, synced "A", local "A" and server "B" give "B", while local "C"
                        // gives "C". Without a sync record the null comparison usually selects the
                        // local name.
                        this.Name = item2?.Name == item3?.Name ? item1.Name : item3?.Name;
                        this.ParentGuid = item2?.ParentGuid == item3?.ParentGuid ? item1.ParentGuid : item3.ParentGuid;
                        // The KML object follows the same rule. If the sync copy has no object,
                        // the IsEqual test is not true, so the local object is taken.
                        this.kmlObject = item2?.kmlObject?.IsEqual(item3.kmlObject) == true
                            ? item1?.kmlObject
                            : item3?.kmlObject;
                        this.kmlStyle = item2?.kmlStyle?.IsEqual(item3.kmlStyle) == true
                            ? item1?.kmlStyle
                            : item3?.kmlStyle;
                        this.settingsList = this.MergeSettings(item1?.settingsList, item2?.settingsList,
                            item3?.settingsList, serializer);
                        // The merged fields are serialized again, and assigning Content recomputes
                        // Hash for the comparison below.
                        this.Content = this.GetContent();
                        // If the merged record hashes the same as the server copy, there is
                        // nothing to upload and only the local and sync copies are saved.
                        this.SyncResult = this.Hash == this.ServerItem.Hash
                            ? SyncResult.SaveToLocal | SyncResult.SaveToSync
                            : SyncResult.SaveToServer | SyncResult.SaveToLocal | SyncResult.SaveToSync;
                    }
                    else
                    {
                        // Without write rights, any local changes are discarded and the server
                        // copy is taken as it is.
                        this.Content = this.ServerItem.Content;
                        this.SyncResult = SyncResult.SaveToLocal | SyncResult.SaveToSync;
                    }

                    break;
                case SyncType.None:
                    break;
            }
        }

        /// <summary>
        /// Pairs the server, sync and local settings by Id into SettingsSyncExt entries and decides
        /// a Content for each entry. The server and local lists are iterated directly and must not
        /// be null; only the sync list may be missing.
        /// </summary>
        private List<SettingsSync> MergeSettings(
            List<SettingsSync> serverSettingses, List<SettingsSync> syncSettingses,
            List<SettingsSync> localSettingses, IElementSettingsSerializer serializer)
        {
            var result = new List<SettingsSync>();
            var buffer = new List<SettingsSyncExt>();

            foreach (var settingsSync in serverSettingses)
            {
                buffer.Add(new SettingsSyncExt(settingsSync.Name, settingsSync.SettingsType)
                {
                    ServersSettings = settingsSync
                });
            }

            if (syncSettingses != null)
            {
                foreach (var settingsSync in syncSettingses)
                {
                    // A linear search by Id, so each setting is matched with at most one entry
                    // collected so far.
                    var addedSettings = buffer.FirstOrDefault(e => e.Id == settingsSync.Id);

                    if (addedSettings != null)
                    {
                        addedSettings.SyncSettings = settingsSync;
                    }
                    else
                    {
                        buffer.Add(new SettingsSyncExt(settingsSync.Name, settingsSync.SettingsType)
                        {
                            SyncSettings = settingsSync
                        });
                    }
                }
            }

            foreach (var settingsSync in localSettingses)
            {
                var addedSettings = buffer.FirstOrDefault(e => e.Id == settingsSync.Id);

                if (addedSettings != null)
                {
                    addedSettings.LocalSettings = settingsSync;
                }
                else
                {
                    buffer.Add(new SettingsSyncExt(settingsSync.Name, settingsSync.SettingsType)
                    {
                        LocalSettings = settingsSync
                    });
                }
            }

            foreach (var settingsSync in buffer)
            {
                // When the server and local bytes are equal, the local bytes are used; two nulls
                // also count as equal. When they differ, the entry's Merge decides using the
                // serializer.
                if (ArraysEqual(settingsSync.ServersSettings?.Content, settingsSync.LocalSettings?.Content))
                {
                    settingsSync.Content = settingsSync.LocalSettings?.Content;
                }
                else
                {
                    settingsSync.Merge(serializer);
                }

                result.Add(settingsSync);
            }

            // Entries left without Content are dropped. For example, a setting present only in the
            // sync record has null server and local bytes, so it gets null Content and disappears.
            result = result.Where(e => e.Content != null).ToList();

            // Sorting by type and then by name makes the output order independent of the order of
            // the input lists.
            return result.OrderBy(e => (int)e.SettingsType).ThenBy(e => e.Name).ToList();
        }

        /// <summary>
        /// Compares the arrays byte by byte. The same reference, including two nulls, counts as
        /// equal, while a single null counts as different.
        /// </summary>
        private static bool ArraysEqual(byte[] a1, byte[] a2)
        {
            if (ReferenceEquals(a1, a2))
                return true;

            if (a1 == null || a2 == null)
                return false;

            if (a1.Length != a2.Length)
                return false;

            for (var i = 0; i < a1.Length; i++)
                if (a1[i] != a2[i])
                    return false;

            return true;
        }

        /// <inheritdoc />
        public override string ToString()
            => string.Format(
                System.Globalization.CultureInfo.CurrentCulture, "Name: {0} GUID: {1} ParentGUID: {2} Section Type: {3} Hash: {4} Sync Type: {5} Sync Result: {6}",
                Name, Guid, ParentGuid, SectionType, Hash, SyncType, SyncResult);
    }
}
