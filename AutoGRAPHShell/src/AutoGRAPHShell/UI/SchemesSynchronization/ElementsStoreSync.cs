namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    #region Using => Используемые библиотеки

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Text;
    using System.Xml.Linq;

    using AGInterfaces;

    using AutoGRAPHShell.Classes;
    using AutoGRAPHShell.Extenders;
    using AutoGRAPHShell.ModulesAPI;
    using AutoGRAPHShell.SchemeStorage;
    using AutoGRAPHShell.SchemesSynchronization;

    using ServerProtocol.Universal.Version5.SchemeItems;

    #endregion

    /// <summary>
    /// Элемент синхронизации
    /// </summary>
    public partial class ElementsStoreSync : ElementStore, IServerSyncItem
    {
        private byte[] content;
        private bool isGroup;
        private readonly SectionType sectionType;
        private string hash;
        private SyncResult syncResult;
        private IServerSyncBasic serverItem;
        private IServerSyncBasic serverSyncItem;
        private IServerSyncBasic localItem;
        private SchemeItemsRights rights;

        /// <summary>
        /// Идентификатор
        /// </summary>
        public Guid Guid
        {
            get => this.GUID;
            set => this.GUID = value;
        }

        /// <summary>
        /// Идентификатор родительского элемента
        /// </summary>
        public Guid ParentGuid
        {
            get => this.ParentGUID;
            set => this.ParentGUID = value;
        }

        /// <summary>
        /// Является ли элемент группой
        /// </summary>
        public bool IsGroup
        {
            get => this.isGroup;
            set => this.isGroup = value;
        }

        /// <summary>
        /// Содержимое элемента
        /// </summary>
        public byte[] Content
        {
            get => this.content;
            set
            {
                this.content = value;
                this.Hash = value.GetSha1Hash();
            }
        }

        /// <summary>
        /// Имя файла
        /// </summary>
        public String FileName => this.IsGroup ? this.Name : this.GUID + this.Extension;

        /// <summary>
        /// Расширение файла
        /// </summary>
        private string Extension
        {
            get
            {
                switch (this.SectionType)
                {
                    case SectionType.Scheme:
                        return Strings.SchemeExtension;
                    case SectionType.Графики:
                        return Strings.GraphsExtension;
                    case SectionType.Массивы:
                        return Strings.MassivesExtension;
                    case SectionType.Данные:
                        return Strings.DataExtension;
                    case SectionType.Файлы:
                        return Strings.FilesExtension;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Тип раздела элементов
        /// </summary>
        public SectionType SectionType => this.sectionType;

        /// <summary>
        /// Хеш элемента
        /// </summary>
        public string Hash
        {
            get => this.hash;
            set => this.hash = value;
        }

        /// <summary>
        /// Результат синхронизации
        /// </summary>
        public SyncResult SyncResult
        {
            get => this.syncResult;
            set => this.syncResult = value;
        }

        /// <summary>
        /// Тип синхронизации
        /// </summary>
        public SyncType SyncType
        {
            get
            {
                var result = SyncType.None;

                if (this.ServerItem != null)
                    result |= SyncType.NotInSync;
                if (this.ServerSyncItem != null)
                    result |= SyncType.NotOnServer;
                if (this.LocalItem != null)
                    result |= SyncType.NotOnLocal;

                return result;
            }
        }

        /// <summary>
        /// Элемент на сервере
        /// </summary>
        public IServerSyncBasic ServerItem
        {
            get => this.serverItem;
            set => this.serverItem = value;
        }

        /// <summary>
        /// Элемент синхронизации
        /// </summary>
        public IServerSyncBasic ServerSyncItem
        {
            get => this.serverSyncItem;
            set => this.serverSyncItem = value;
        }

        /// <summary>
        /// Локальный элемент
        /// </summary>
        public IServerSyncBasic LocalItem
        {
            get => this.localItem;
            set => this.localItem = value;
        }

        /// <summary>
        /// Права доступа
        /// </summary>
        public SchemeItemsRights Rights
        {
            get => this.rights;
            set => this.rights = value;
        }

        /// <summary>
        /// Дочерние элементы
        /// </summary>
        internal List<SettingsSync> settingsList = new List<SettingsSync>();

        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// </summary>
        /// <param name="stream">Поток</param>
        /// <param name="sectionType">Тип раздела элементов</param>
        /// <param name="onlyHeader">Считывать только заголовок</param>
        public ElementsStoreSync(Stream stream, SectionType sectionType, bool onlyHeader = false)
        {
            this.sectionType = sectionType;

            // Генерируем объект элемента синхронизации
            this.ParseFromStream(stream, onlyHeader);
            // Считываем всё содержимое потока
            var readContent = new byte[stream.Length];
            stream.Position = 0;
            stream.Read(readContent, 0, (int) stream.Length);
            // Сохраняем содержимое для передачи
            this.Content = readContent;
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// </summary>
        /// <param name="groupStore">Элемент хранилища</param>
        protected ElementsStoreSync(GroupStore groupStore)
        {
            // Устанавливаем базовые параметры
            this.Name = groupStore.Name;
            this.GUID = groupStore.GUID;
            this.ParentGUID = groupStore.ParentGUID;
            this.IsGroup = groupStore.IsGroup();

            if (groupStore is ElementStore elementStore)
            {
                // Устанавливаем параметры KML
                this.kmlObject = elementStore.GetKmlBaseObject();
                this.kmlStyle = elementStore.GetKmlStyle();
            }
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// </summary>
        /// <param name="groupStore">Элемент хранилища</param>
        /// <param name="sectionType">Тип раздела элементов</param>
        /// <param name="content">Содержимое элемента</param>
        public ElementsStoreSync(GroupStore groupStore, SectionType sectionType, byte[] content) : this(groupStore)
        {
            this.sectionType = sectionType;
            this.Content = content;
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// </summary>
        /// <param name="item">Базовый синхронизационный элемент</param>
        public ElementsStoreSync(IServerSyncBasic item)
        {
            this.Guid = item.Guid;
            this.IsGroup = item.IsGroup;
            this.sectionType = item.SectionType;
            this.ParentGuid = item.ParentGuid;
        }

        /// <summary>
        /// Сгенерировать из данных
        /// </summary>
        /// <param name="buff">Данные</param>
        /// <param name="onlyHeader">Считывать только заголовок</param>
        public void ParseFromData(byte[] buff, bool onlyHeader = false)
        {
            using (var stream = new MemoryStream(buff))
                this.ParseFromStream(stream, onlyHeader);
        }

        /// <summary>
        /// Сгенерировать из потока
        /// </summary>
        /// <param name="stream">Поток</param>
        /// <param name="onlyHeader">Считывать только заголовок</param>
        public void ParseFromStream(Stream stream, bool onlyHeader = false)
        {
            // Ставим поддержку gzip
            using (var gzipStream = new GZipStream(stream, CompressionMode.Decompress, true))
            using (var memory = new MemoryStream())
            {
                var buffer = new byte[4096];

                // Читаем из потока
                int readed;
                while ((readed = gzipStream.Read(buffer, 0, buffer.Length)) > 0)
                    memory.Write(buffer, 0, readed);

                // Переходим на нулевую позицию
                memory.Position = 0;

                // Читаем заголовки
                this.ReadHeaders(memory);

                // Если только заголовок - выходим
                if (onlyHeader)
                    return;

                // Считываем тип - если не папка - считываем настройки, иначе - пропускаем
                var isGroup = new byte[4];
                memory.Read(isGroup, 0, isGroup.Length);
                this.IsGroup = isGroup.GetIntsFromBytes()[0] == 0;
                if (!this.IsGroup)
                    this.ReadKmlSettings(memory);

                // Считываем количество дочерних элементов
                var childsCountBuff = new byte[4];
                if (memory.Read(childsCountBuff, 0, childsCountBuff.Length) < childsCountBuff.Length)
                    throw new Exception();
                var childCount = childsCountBuff.GetIntsFromBytes()[0];
                if (childCount < 0 || childCount > (memory.Length - memory.Position) / 8)
                    throw new Exception();

                // Считываем длину дочерних элементов
                long[] childsLengths;
                {
                    var len = new byte[childCount * 8];
                    if (memory.Read(len, 0, len.Length) < len.Length)
                        throw new Exception();
                    childsLengths = len.GetLongsFromBytes();
                }

                // Очищаем информацию о дочерних
                settingsList.Clear();

                // Читаем дочерние
                for (var i = 0; i < childCount; ++i)
                {
                    // Считываем дочерний элемент
                    EnsureAvailable(childsLengths[i], memory);
                    var childSetting = new byte[childsLengths[i]];
                    if (memory.Read(childSetting, 0, childSetting.Length) < childSetting.Length)
                        throw new Exception();

                    // Выделяем первые 4 байта
                    var buf = new byte[4];
                    for (var j = 0; j < buf.Length; j++)
                        buf[j] = childSetting[j];
                    // Конвертируем их в Id
                    var id = (SettingsType) BitConverter.ToInt32(buf, 0);

                    settingsList.Add(new SettingsSync(childSetting, id));
                }
            }
        }

        /// <summary>
        /// Чтение заголовков
        /// </summary>
        protected void ReadHeaders(MemoryStream stream)
        {
            // Считываем основные параметры
            byte[] stringsLengthBuff = new byte[4]; // Размер массива, куда записалось имя
            {
                // Считываем размер массива с именем
                Int32 len = stream.Read(stringsLengthBuff, 0, stringsLengthBuff.Length);
                // Вычисляем длину типа int (такая же, как и при записи)
                Int32 length = stringsLengthBuff.Length;
                if (len < length)
                    throw new Exception();
            }
            // Конвертируем
            Int32 stringsLength = stringsLengthBuff.GetIntsFromBytes()[0];
            EnsureAvailable(stringsLength, stream);

            // Считываем остальную информацию
            byte[] stringsBuff = new byte[stringsLength]; // Массив, куда запишем строку
            if (stream.Read(stringsBuff, 0, stringsBuff.Length) < stringsBuff.Length)
                throw new Exception();

            byte[] guidLenBuff = new byte[4]; // Раземер массива, куда записался GUID
            {
                // Считываем размер массива с GUID
                Int32 len = stream.Read(guidLenBuff, 0, guidLenBuff.Length);
                // Вычисляем длину типа int (такая же, как и при записи)
                Int32 length = guidLenBuff.Length;
                if (len < length)
                    throw new Exception();
            }
            // Конвертируем в размер
            Int32 guidLen = guidLenBuff.GetIntsFromBytes()[0];
            EnsureAvailable(guidLen, stream);

            byte[] guidBuff = new byte[guidLen]; // Массив, куда запишем GUID
            if (stream.Read(guidBuff, 0, guidBuff.Length) < guidBuff.Length)
                throw new Exception();

            byte[] guidParentBuffLen = new byte[4]; // Раземер массива, куда записался *родительский* GUID
            {
                // Считываем размер массива с родительским GUID
                Int32 len = stream.Read(guidParentBuffLen, 0, guidParentBuffLen.Length);
                // Вычисляем длину типа int (такая же, как и при записи)
                Int32 length = guidParentBuffLen.Length;
                if (len < length)
                    throw new Exception();
            }
            // Конвертируем в размер
            Int32 guidParentLen = guidParentBuffLen.GetIntsFromBytes()[0];
            EnsureAvailable(guidParentLen, stream);

            byte[] guidParentBuff = new byte[guidParentLen]; // Массив, куда запишем *родительский* GUID
            if (stream.Read(guidParentBuff, 0, guidParentBuff.Length) < guidParentBuff.Length)
                throw new Exception();

            // Конвертируем
            this.Name = Encoding.Unicode.GetString(stringsBuff);
            this.GUID = new Guid(guidBuff);
            this.ParentGUID = new Guid(guidParentBuff);
        }

        /// <summary>
        /// Чтение настроек KML
        /// </summary>
        /// <param name="stream">Поток для чтения</param>
        protected void ReadKmlSettings(Stream stream)
        {
            #region Считываем KMLObject

            byte[] bytes = new byte[4];
            if (stream.Read(bytes, 0, bytes.Length) < bytes.Length)
                throw new Exception();
            Int32 kmlObjectLength = bytes.GetIntsFromBytes()[0];
            EnsureAvailable(kmlObjectLength, stream);
            byte[] kmlObjectStr = new byte[kmlObjectLength];
            if (stream.Read(kmlObjectStr, 0, kmlObjectStr.Length) < kmlObjectStr.Length)
                throw new Exception();
            XElement kmlObjectXElement = XElement.Parse(Encoding.Unicode.GetString(kmlObjectStr));
            kmlObject = kmlObjectXElement.Name.LocalName == XStrings.KMLObject ? null : KML.KMLBaseObject.Parse(kmlObjectXElement);

            #endregion

            #region Считываем KMLStyle

            bytes = new byte[4];
            if (stream.Read(bytes, 0, bytes.Length) < bytes.Length)
                throw new Exception();
            Int32 kmlStyleLength = bytes.GetIntsFromBytes()[0];
            EnsureAvailable(kmlStyleLength, stream);
            byte[] kmlStyleStr = new byte[kmlStyleLength];
            if (stream.Read(kmlStyleStr, 0, kmlStyleStr.Length) < kmlStyleStr.Length)
                throw new Exception();
            XElement kmlStyleXElement = XElement.Parse(Encoding.Unicode.GetString(kmlStyleStr));
            kmlStyle = kmlStyleXElement.Name.LocalName == XStrings.KMLObject ? null : new KML.KMLStyle(kmlStyleXElement);

            #endregion
        }

        /// <summary>
        /// Проверка, что в потоке осталось не меньше указанного числа байт
        /// </summary>
        /// <param name="length">Требуемая длина</param>
        /// <param name="stream">Поток для чтения</param>
        private static void EnsureAvailable(long length, Stream stream)
        {
            if (length < 0 || (stream.CanSeek && length > stream.Length - stream.Position))
                throw new Exception();
        }

        /// <summary>
        /// Объединить.
        /// </summary>
        private byte[] Combine()
        {
            using (var memory = new MemoryStream())
            {
                // Ставим поддержку gzip
                using (var gzipStream = new GZipStream(memory, CompressionMode.Compress))
                    try
                    {
                        // Добавляем основные параметры

                        var name = Encoding.Unicode.GetBytes(this.Name); // Получаем имя элемента
                        var nameLength = BitConverter.GetBytes(name.Length); // Получаем его длину
                        gzipStream.Write(nameLength, 0, nameLength.Length); // Сохраняем длину
                        gzipStream.Write(name, 0, name.Length); // Сохраняем само имя

                        var guid = this.GUID.ToByteArray(); // Перводим GUID в массив
                        var guidLength = BitConverter.GetBytes(guid.Length); // Получаем длину массива
                        gzipStream.Write(guidLength, 0, guidLength.Length); // Сохраняем длину
                        gzipStream.Write(guid, 0, guid.Length); // Сохраненяем сам массив

                        var guidParent = this.ParentGUID.ToByteArray(); // Перводим родительский GUID в массив
                        var guidParentLength = BitConverter.GetBytes(guidParent.Length); // Получаем длину массива
                        gzipStream.Write(guidParentLength, 0, guidParentLength.Length); // Сохраняем длину
                        gzipStream.Write(guidParent, 0, guidParent.Length); // Сохраненяем сам массив

                        var type = BitConverter.GetBytes(this.IsGroup ? 0 : 1); // Получаем тип элемента
                        gzipStream.Write(type, 0, type.Length); // Сохраняем тип

                        // Если не папка - записываем KML параметры
                        if (!this.IsGroup)
                        {
                            {
                                // Получаем XML объекта
                                XElement kmlObjectXElement = this.kmlObject != null ? this.kmlObject.ToXElement() : new XElement(XStrings.KMLObject);

                                // Получаем байты
                                byte[] kmlObjectStr = Encoding.Unicode.GetBytes(kmlObjectXElement.ToString(SaveOptions.DisableFormatting));
                                // Получаем длину
                                var kmlObjectStrLength = BitConverter.GetBytes(kmlObjectStr.Length);
                                // Записываем длину
                                gzipStream.Write(kmlObjectStrLength, 0, kmlObjectStrLength.Length);
                                // Записываем вывод
                                gzipStream.Write(kmlObjectStr, 0, kmlObjectStr.Length);
                            }

                            {
                                // Получаем XML объекта
                                XElement kmlStyleXElement = this.kmlStyle != null ? this.kmlStyle.ToXElement() : new XElement(XStrings.KMLObject);

                                // Получаем байты
                                byte[] kmlStyleStr = Encoding.Unicode.GetBytes(kmlStyleXElement.ToString(SaveOptions.DisableFormatting));
                                // Получаем длину
                                var kmlStyleStrLength = BitConverter.GetBytes(kmlStyleStr.Length);
                                // Записываем длину
                                gzipStream.Write(kmlStyleStrLength, 0, kmlStyleStrLength.Length);
                                // Записываем вывод
                                gzipStream.Write(kmlStyleStr, 0, kmlStyleStr.Length);
                            }
                        }

                        // Добавляем дочерние элементы
                        var childsCount = this.settingsList.Count; // Получаем количество дочерних элементов
                        var childsCountBuff = BitConverter.GetBytes(childsCount); // Создаём массив для количества дочерних элементов
                        gzipStream.Write(childsCountBuff, 0, childsCountBuff.Length); // Записываем количество дочерних элементов

                        var childsLensExpected = new long[childsCount]; // Создаём массив записанных размеров
                        for (var i = 0; i < childsCount; ++i)
                            childsLensExpected[i] = this.settingsList[i].Content.Length; // Запоминаем каждый размер
                        var childsLens = childsLensExpected.GetBytesFromLongs(); // Получаем массив байт

                        gzipStream.Write(childsLens, 0, childsLens.Length); // Записываем длины дочерних элементов

                        foreach (var child in this.settingsList) // Записываем дочерние элементы
                            gzipStream.Write(child.Content, 0, child.Content.Length);
                    }
                    finally
                    {
                        gzipStream.Close();
                    }

                return memory.ToArrayWithoutTime();
            }
        }

        /// <summary>
        /// Синхронизация
        /// </summary>
        public void Synchronize(GlobalSettings globalSettings, IElementSettingsSerializer serializer)
        {
            var isManager = (this.Rights & SchemeItemsRights.CanWrite) == SchemeItemsRights.CanWrite;

            SyncType syncType = this.SyncType;

            switch (syncType)
            {
                case SyncType.NotInSync:
                    // Загружаем данные с сервера
                    this.Content = this.ServerItem.Content;
                    this.Name = (this.ServerItem as ElementsStoreSync)?.Name;
                    // Устанавливаем синхронизированные параметры
                    this.SyncResult = SyncResult.SaveToLocal | SyncResult.SaveToSync;
                    break;

                case SyncType.NotOnServer:
                    // Удаляем в синхра данные и все
                    this.SyncResult = SyncResult.DeleteFromSync;
                    break;

                case SyncType.NotOnLocal:
                    // Сохраняем локальные данные на сервер
                    if (isManager)
                    {
                        this.Name = (this.LocalItem as ElementsStoreSync)?.Name;
                        // Загружаем локальные данные
                        this.Content = this.LocalItem.Content;
                        // Устанавливаем синхронизированные параметры
                        this.SyncResult = SyncResult.SaveToServer | SyncResult.SaveToSync;
                    }

                    break;

                case SyncType.NotOnServer | SyncType.NotOnLocal:
                    // Удаляем локальные данные
                    this.SyncResult = SyncResult.DeleteFromLocal | SyncResult.DeleteFromSync;
                    break;

                case SyncType.NotInSync | SyncType.NotOnServer:
                    // Удаляем все устройства
                    if (isManager)
                    {
                        this.SyncResult = SyncResult.DeleteFromServer | SyncResult.DeleteFromSync;
                    }
                    else
                    {
                        // Загружаем данные с сервера
                        this.Name = (this.ServerItem as ElementsStoreSync)?.Name;
                        this.Content = this.ServerItem.Content;
                        // Устанавливаем синхронизированные параметры
                        this.SyncResult = SyncResult.SaveToLocal;
                    }

                    break;

                case SyncType.NotInSync | SyncType.NotOnLocal:
                case SyncType.NotInSync | SyncType.NotOnLocal | SyncType.NotOnServer:

                    if (!isManager)
                    {
                        // Загружаем данные с сервера
                        this.Content = this.ServerItem.Content;
                        // Устанавливаем синхронизированные параметры
                        this.SyncResult = SyncResult.SaveToLocal | SyncResult.SaveToSync;
                        break;
                    }

                    var serverElement = this.ServerItem as ElementsStoreSync;
                    var serverSyncElement = this.ServerSyncItem as ElementsStoreSync;
                    var localElement = this.LocalItem as ElementsStoreSync;

                    // Реинициализируем объекты
                    serverElement?.ParseFromData(serverElement.Content);
                    serverSyncElement?.ParseFromData(serverSyncElement.Content);
                    localElement?.ParseFromData(localElement.Content);

                    // Выбираем имя
                    this.Name = serverSyncElement == null || serverSyncElement.Name != localElement.Name
                        ? localElement.Name
                        : serverElement.Name;

                    // Выбираем GUID
                    this.ParentGuid = serverSyncElement == null || serverSyncElement.ParentGuid != localElement.ParentGuid
                        ? localElement.ParentGuid
                        : serverElement.ParentGuid;

                    // Выбираем KMLObject
                    this.kmlObject = serverSyncElement?.kmlObject == null || !serverSyncElement.kmlObject.IsEqual(localElement.kmlObject)
                        ? localElement.kmlObject
                        : serverElement.kmlObject;
                    // Выбираем KMLStyle
                    this.kmlStyle = serverSyncElement?.kmlStyle == null || !serverSyncElement.kmlStyle.IsEqual(localElement.kmlStyle)
                        ? localElement.kmlStyle
                        : serverElement.kmlStyle;

                    // Считываем данные дочерних элементов.
                    this.settingsList = this.ReadChildSettings(serverElement?.settingsList, serverSyncElement?.settingsList, localElement?.settingsList, serializer);

                    // Сохраняем измененное содержимое
                    this.Content = this.Combine();

                    // Если результат совпадает с сервером - сохранять на сервер не нужно
                    if (this.Hash == this.ServerItem.Hash)
                    {
                        // Устанавливаем синхронизированные параметры
                        this.SyncResult = SyncResult.SaveToLocal | SyncResult.SaveToSync;
                        break;
                    }

                    // Устанавливаем синхронизированные параметры
                    this.SyncResult = SyncResult.SaveToServer | SyncResult.SaveToLocal | SyncResult.SaveToSync;
                    break;
            }
        }

        /// <summary>
        /// Чтение данных дочерних синхронизационных элементов
        /// </summary>
        /// <param name="serverItems">Элементы с сервера.</param>
        /// <param name="serverSyncItems">Элементы с сервера синхронизации.</param>
        /// <param name="localItems">Локальные элементы.</param>
        /// <param name="serializer">Сервис серриализации</param>
        /// <returns>
        /// Список дочерних элементов
        /// </returns>
        private List<SettingsSync> ReadChildSettings(List<SettingsSync> serverItems, List<SettingsSync> serverSyncItems, List<SettingsSync> localItems, IElementSettingsSerializer serializer)
        {
            var result = new List<SettingsSync>();

            // Список с настройками
            var settings = new List<SettingsSyncExt>();

            // Если есть данные с сервера, устанавливаем это
            foreach (var item in serverItems)
                settings.Add(new SettingsSyncExt(item.Name, item.SettingsType) { ServersSettings = item });
            // Если есть данные с сервера синхронизации, устанавливаем это
            if (serverSyncItems != null)
                foreach (var item in serverSyncItems)
                {
                    var value = settings.FirstOrDefault(x => x.Id == item.Id);
                    if (value != null)
                        value.SyncSettings = item;
                    else
                        settings.Add(new SettingsSyncExt(item.Name, item.SettingsType) { SyncSettings = item });
                }
            // Если есть данные локальные, устанавливаем это
            foreach (var item in localItems)
            {
                var value = settings.FirstOrDefault(x => x.Id == item.Id);
                if (value != null)
                    value.LocalSettings = item;
                else
                    settings.Add(new SettingsSyncExt(item.Name, item.SettingsType) { LocalSettings = item });
            }

            // Мержим синхронизационные парарметры
            foreach (var item in settings)
            {
                if (ArrayEquals(item.ServersSettings?.Content, item.LocalSettings?.Content))
                    item.Content = item.LocalSettings?.Content;
                else
                    item.Merge(serializer);

                result.Add(item);
            }

            // Удаляем информацию о настойках, которая не имеет никакой записи
            result = result.Where(x => x.Content != null).ToList();

            return result.OrderBy(x => (Int32) x.SettingsType).ThenBy(x => x.Name).ToList();
        }

        /// <summary>
        /// Сравнить массивы
        /// </summary>
        /// <param name="thisBuf">Оригинальный массив</param>
        /// <param name="thatBuf">Сравниваемый массив</param>
        /// <returns>
        ///   <c>true</c> если массивы равны, иначе <c>false</c>
        /// </returns>
        private static bool ArrayEquals(byte[] thisBuf, byte[] thatBuf)
        {
            if (ReferenceEquals(thisBuf, thatBuf))
                return true;
            if (thisBuf == null || thatBuf == null)
                return false;

            if (thisBuf.Length != thatBuf.Length)
                return false;

            for (Int32 i = 0; i < thisBuf.Length; i++)
                if (thisBuf[i] != thatBuf[i])
                    return false;

            return true;
        }

        /// <summary>
        /// Возвращает строку, которая представляет текущий объект
        /// </summary>
        public override String ToString() =>
            $"Name: {this.Name}, GUID: {this.Guid}, ParentGuid {this.ParentGuid}, SectionType: {this.SectionType}, Hash: {this.Hash}, SyncType: {this.SyncType}, SyncResult: {this.SyncResult}";
    }
}
