using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using IAutoGRAPHShell = AGInterfaces.IAutoGRAPHShell;
using AutoGRAPHMonitor;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using ContextMenu = System.Windows.Forms.ContextMenu;
using MsgPack.Serialization;
using TKCommon;

namespace AutoGRAPHMonitor.UI {
    public class JournalItem : JournalBaseItem {
        /// <summary>
        /// GUID онтроллера
        /// </summary>
        public Guid DeviceID { get; set; }

        /// <summary>
        /// GUID группы, Guid.Empty, если нет
        /// </summary>
        public Guid DeviceGroupID;

        /// <summary>
        /// имя группы или пустая строка, если нет
        /// </summary>
        public string DeviceGroup { get; set; }

        /// <summary>
        /// серийный номер звена
        /// </summary>
        public int SerialNo { get; set; }

        /// <summary>
        /// Изображение, соответствующее объекту, большое
        /// </summary>
        public Image DeviceImageBig;

        /// <summary>
        /// Изображение, соответствующее объекту, маленькое
        /// </summary>
        public Image DeviceImageSmall;

        /// <summary>
        /// Отформатированное значение уровня, ДО изменения
        /// </summary>
        public string ValuePrevText { get; set; }

        /// <summary>
        /// Отформатированное значение уровня, ПОСЛЕ изменения
        /// </summary>
        public string ValueText { get; set; }

        /// <summary>
        /// Пиктограмма уровня ДО изменения, мелкая
        /// </summary>
        public Image ValuePrevImage;

        /// <summary>
        /// Пиктограмма уровня ПОСЛЕ изменения, мелкая
        /// </summary>
        public Image ValueImage;

        /// <summary>
        /// ID значения ДО изменения
        /// </summary>
        public Guid? ValuePrevUID { get; set; }

        /// <summary>
        /// ID значения ПОСЛЕ изменения
        /// </summary>
        public Guid? ValueUID { get; set; }

        /// <summary>
        /// Значение после изменения
        /// </summary>
        [MessagePackRuntimeType]
        public object Value { get; set; }

        /// <summary>
        /// Значение до изменения
        /// </summary>
        [MessagePackRuntimeType]
        public object ValuePrev { get; set; }

        /// <summary>
        /// Координаты объекта, если он имеет геораспаложение
        /// </summary>
        public Coordinates Location { get; set; }

        /// <summary>
        /// сколько раз срабатывал коннектор
        /// </summary>
        public int Counter { get; set; }

        /// <summary>
        /// Тип сообщения
        /// </summary>
        public RuleType RuleType { get; set; }

        /// <summary>
        /// Тяжесть события
        /// </summary>
        public int Severity { get; set; }

        public Dictionary<string, DevPrmInfo> allParms;

        /// <summary>
        /// Момент коммутации в UTC
        /// </summary>
        public DateTime EventDTUTC { get; set; }

        /// <summary>
        /// Момент коммутации в локальном времени
        /// </summary>
        public DateTime EventDT => EventDTUTC.ToLocalTime();

        /// <summary>
        /// Заголовок параметра, вызвавшего коммутацию
        /// </summary>
        public string ParamCaption { get; set; }

        /// <summary>
        /// Тенхническое наименование параметра, вызвавшего коммутацию
        /// </summary>
        public string ParamName { get; set; }

        /// <summary>
        /// id правила уровней, которое сработало
        /// </summary>
        public Guid RuleID { get; set; }

        /// <summary>
        /// результат работы форматирования сообщения
        /// </summary>
        public JournalItemCustomData CustomData;

        /// <summary>
        /// Показывает, насколько велика разница в момент события и в момент получения данных о нем
        /// </summary>
        public TimeSpan Latency => DT.Subtract(EventDTUTC);

        /// <summary>
        /// Адрес из результата форматирования сообщения
        /// </summary>
        public string Address => CustomData.Address;

        /// <summary>
        /// Текст сообщения из результата форматирования сообщения
        /// </summary>
        public string Message => CustomData.Message;

        /// <summary>
        /// Parameterless constructor, kept for deserialization.
        /// </summary>
        public JournalItem() {
        }

        public JournalItem(
            DateTime dt,
            RuleContainer container,
            ElementItem item,
            NotifyInfo notifyInfo,
            ItemContainer itemContainer,
            PreparedMessage message,
            bool fullGroupName) {
            DT = dt;
            // уникальный номер контроллера
            DeviceID = item.ID;
            // Имя контролллера
            DeviceName = item.Name;
            // Пиктограмма контроллера большая
            DeviceImageBig = item.ImageBig;
            // Пиктограмма контроллера маленькая
            DeviceImageSmall = item.ImageSmall;
            // уникальный номер группы, или Guid.Empty если нет
            DeviceGroupID = item.From.Parent?.GUID ?? Guid.Empty;
            // имя группы или пустая строка, если нет
            DeviceGroup = item.From.Parent != null ? fullGroupName ? item.From.Parent.FullName : item.From.Parent.Name : "";
            // порядковый номер звена...
            SerialNo = item.SerialNo;
            // Тип события
            RuleType = (RuleType) container.Rule.Condition;
            RuleAction action = container.Rule.Action;
            // When the rule has an action, its popup severity overrides the rule's own severity.
            Severity = action != null ? action.PopupSeverity : container.Rule.Severity;
            // сработавшее правило
            RuleID = container.Rule.ID;
            // Наименование параметра
            ParamName = notifyInfo.ParmName;
            // Заголовок параметра
            ParamCaption = notifyInfo.ParmCaption;
            // значение, которое отображается в колонке ValueText
            ValueText = notifyInfo.ValueCurrent.Caption;
            // значение, которое отображается в колонке ValuePrevText
            ValuePrevText = notifyInfo.ValuePrev.Caption;
            // ID значения ДО изменения
            ValuePrevUID = notifyInfo.ValuePrev.ID;
            // ID значения ПОСЛЕ изменения
            ValueUID = notifyInfo.ValueCurrent.ID;
            // иконка для значения ValuePrevText
            ValuePrevImage = notifyInfo.ValuePrev.Image;
            // иконка для значения ValueText
            ValueImage = notifyInfo.ValueCurrent.Image;
            // внутренне представление значения ValuePrev
            ValuePrev = notifyInfo.SwitchPoint.ValuePrev;
            // внутренне представление значения Value
            Value = notifyInfo.SwitchPoint.Value;
            // время события UTC
            EventDTUTC = notifyInfo.SwitchPoint.DTEvent;
            // координаты объекта, если есть
            Location = notifyInfo.SwitchPoint.Point;
            // количество срабатываний датчика
            Counter = 1;
            // результат работы форматирования сообщения
            CustomData = new JournalItemCustomData(notifyInfo, itemContainer, message);
        }
    }

    /// <summary>
    /// Writes JournalItem objects to a per-scheme SQLite file on a background thread. Start must
    /// come before Enqueue, and Stop flushes the queue and closes the file.
    /// </summary>
    public class DBWriter {
        // соединение с sqlite
        private IDbConnection connectionWrite;

        // потокобезопасный разделяемый буфер объектов журнала
        private BlockingQueue<JournalItem> body;
        // поток записи в БД
        private Thread threadWrite;
        // корневая папка хранения журналов
        private readonly string source;
        // Базовый объект плагина
        private readonly IAutoGRAPHShell ipluginhost;
        // Идентификатор схемы для которой пишем журнал
        private string schemaUID;

        /// <summary>
        /// Every INSERT column in WriteLoop must exist here with a compatible nullability. DTEvent
        /// holds the UTC event time; DT holds the receive time passed to the JournalItem
        /// constructor.
        /// </summary>
        private const string CREATE_SCHEME_Journal =
            @"
create table Journal (
    ID integer primary key AUTOINCREMENT NOT NULL,
    DT datetime not null,
    DeviceID guid not null,

    ValueText nvarchar(200) not null,
    ValueUID guid null,
    ValuePrevText nvarchar(200) not null,
    ValuePrevUID guid null,
    Value varbinary(2147483647) null,
    ValuePrev varbinary(2147483647) null,

    ParamCaption nvarchar(80) null,
    ParamName nvarchar(80) null,

    RuleID guid not null,
    RuleType int not null,
    Severity int not null,

    DTEvent datetime not null,
    Counter int not null,

    Lat numeric(18,6) null,
    Lng numeric(18,6) null,

    CustomData varbinary(2147483647) not null,
    CustomDataCompressed int not null
);

create index IX_Journal_DT on Journal (DT asc);
create index IX_Journal_DTEvent on Journal (DTEvent asc);
create index IX_Journal_DeviceID on Journal (DeviceID asc);
create index IX_Journal_RuleID on Journal (RuleID asc);
";

        /// <summary>
        /// IDT holds the int value of EventType for the Start and Stop markers written by
        /// WriteEvent; DT is written in UTC.
        /// </summary>
        private const string CREATE_SCHEME_Events =
            @"
create table Events (
    ID integer primary key AUTOINCREMENT NOT NULL,
    DT datetime not null,
    IDT int not null
);

create index IX_Events_DT on Events (DT asc);
";

        /// <summary>
        /// Создание ничего не делает, все действия по открытию журнала выполняются методом Start,
        /// назначение метода объявлению полей класса
        /// </summary>
        /// <param name="c">Базовый класс плагина</param>
        /// <param name="source">Каталог для хранения журналов ВСЕХ схем</param>
        internal DBWriter(IAutoGRAPHShell c, string source) {
            this.source = source;
            ipluginhost = c;
        }

        /// <summary>
        /// ВЫЗЫВАЕТСЯ ИЗ ПОТОКА ОБРАБОТКИ, ТАК КАК БУФЕР ПОТОКОБЕЗОПАСНЫЙ - БЛОКИРОВКИ НЕ НУЖНЫ
        /// добавить в буфер для архива
        /// </summary>
        /// <param name="jitm">объект журнала</param>
        internal void Enqueue(JournalItem jitm) {
            // Before Start, or after Stop, body is null and the item is dropped without error.
            // Start must have run for anything to reach the database.
            body?.Enqueue(jitm);
        }

        /// <summary>
        /// выполняется в отдельном потоке, осуществляет вставку в sqlite
        /// </summary>
        private void WriteLoop() {
            Thread.CurrentThread.Name = "SQLite";
            // If Start opened the connection (existing file or fresh schema), it is reused here;
            // otherwise a new one is opened on this thread. If opening fails the thread exits
            // without a Start marker, and later items stay in the queue unwritten.
            if (connectionWrite?.State != ConnectionState.Open && !OpenConnection()) return;
            // A Start marker row in Events (IDT = EventType.Start) precedes all journal rows
            // written by this thread, so reading Events can bracket each writing session.
            WriteEvent(EventType.Start);
            while (true) {
                JournalItem jitm = body.Dequeue(-1);
                // Dequeue(-1) blocks with no timeout; a null item is the shutdown signal, so the
                // loop ends only when the queue yields null, which Stop() triggers through
                // body.Stop(). Null entries must therefore never be enqueued as real journal
                // items, or writing stops early.
                if (jitm == null) break;
                SQLiteCommand command =
                    new SQLiteCommand(
                        @"INSERT INTO main.Journal (DT,DeviceID,ValueText,ValueUID,ValuePrevText,ValuePrevUID,Value,ValuePrev,ParamCaption, ParamName, RuleID, RuleType, Severity, DTEvent, Counter, Lat, Lng, CustomData, CustomDataCompressed) 
                        VALUES (@DT,@DeviceID,@ValueText,@ValueUID,@ValuePrevText,@ValuePrevUID,@Value,@ValuePrev,@ParamCaption, @ParamName, @RuleID, @RuleType, @Severity, @DTEvent, @Counter, @Lat, @Lng, @CustomData, @CustomDataCompressed)"
                    ) {
                        Connection = connectionWrite as SQLiteConnection
                    };
                command.Parameters.AddRange(
                    new[] {
                        new SQLiteParameter(nameof(JournalItem.DT), jitm.DT),
                        new SQLiteParameter(nameof(JournalItem.DeviceID), jitm.DeviceID),
                        new SQLiteParameter(nameof(JournalItem.ValueText), jitm.ValueText),
                        new SQLiteParameter(nameof(JournalItem.ValueUID), jitm.ValueUID),
                        new SQLiteParameter(nameof(JournalItem.ValuePrevText), jitm.ValuePrevText),
                        new SQLiteParameter(nameof(JournalItem.ValuePrevUID), jitm.ValuePrevUID),
                        new SQLiteParameter(nameof(JournalItem.Value), ImageExtensions.SerializeToBytes(jitm.Value, false)),
                        new SQLiteParameter(nameof(JournalItem.ValuePrev), ImageExtensions.SerializeToBytes(jitm.ValuePrev, false)),
                        new SQLiteParameter(nameof(JournalItem.ParamCaption), jitm.ParamCaption),
                        new SQLiteParameter(nameof(JournalItem.ParamName), jitm.ParamName),
                        new SQLiteParameter(nameof(JournalItem.RuleID), jitm.RuleID),
                        new SQLiteParameter(nameof(JournalItem.RuleType), jitm.RuleType),
                        new SQLiteParameter(nameof(JournalItem.Severity), jitm.Severity),
                        new SQLiteParameter("DTEvent", jitm.EventDTUTC),
                        new SQLiteParameter(nameof(JournalItem.Counter), jitm.Counter),
                        new SQLiteParameter("Lat",
                                (jitm.Location != Coordinates.Empty) ? jitm.Location.latitude : (double?) null),
                        new SQLiteParameter("Lng",
                                (jitm.Location != Coordinates.Empty) ? jitm.Location.longitude : (double?) null),
                        new SQLiteParameter(nameof(JournalItem.CustomData), ImageExtensions.SerializeToBytes(jitm.CustomData, true)),
                        new SQLiteParameter("CustomDataCompressed", 1)
                    }
                );
                // A failed INSERT is logged and skipped; the loop goes on with the next item, so
                // one bad row does not stop the journal.
                try {
                    command.ExecuteNonQuery();
                }
                catch (Exception exception) {
                    ipluginhost.Logger.LogWarn("AutoGRAPHMonitor - failed to INSERT, XXX", exception.InnerException?.Message ?? exception.Message);
                }
                finally {
                    command.Dispose();
                }
            }
            // The Stop marker is written only after the null sentinel, so every item queued before
            // Stop() is inserted before it. WriteEvent has no try/catch, so a failure here ends
            // the thread with an exception.
            WriteEvent(EventType.Stop);
        }

        /// <summary>
        /// Запись в журнал момента запуска или остановки
        /// </summary>
        /// <param name="et"></param>
        private void WriteEvent(EventType et) {
            SQLiteCommand command =
                new SQLiteCommand(
                    @"INSERT INTO main.Events (DT,IDT) VALUES (@DT,@IDT)") {
                    Connection = connectionWrite as SQLiteConnection
                };
            command.Parameters.AddRange(
                new[] {
                    new SQLiteParameter(nameof(JournalItem.DT), DateTime.UtcNow),
                    new SQLiteParameter("IDT", (int) et)
                }
            );
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Открыть базу, при ошибке вернуть false
        /// </summary>
        /// <returns></returns>
        private bool OpenConnection() {
            try {
                string path = source + Path.DirectorySeparatorChar + schemaUID + Path.DirectorySeparatorChar + "Journal.sqlite3";
                // BinaryGUID = true stores Guid columns as 16-byte blobs; readers of this file
                // must open it with the same setting or GUID comparisons will not match.
                connectionWrite = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = path, BinaryGUID = true }.ToString(), true);
                connectionWrite.Open();
                return true;
            }
            catch (Exception exception) {
                ipluginhost.Logger.LogWarn("AutoGRAPHMonitor - TrendWriter failed to create/connect Trend-SQLite database=[{0}], exception=[{1}]",
                        exception.InnerException?.Message ?? exception.Message);
            }
            return false;
        }

        /// <summary>
        /// Пуск, метод не предполагает вставки содержимого в таблицы, что делается потоком записи
        /// </summary>
        public void Start(string _schemaUID) {
            // Идентификатор схемы для которой пишем журнал
            schemaUID = _schemaUID;
            // The path is source\schemaUID\Journal.sqlite3; OpenConnection builds the same path,
            // so both must change together. The schema folder is made here when missing.
            string connectionPath = source + Path.DirectorySeparatorChar + schemaUID + Path.DirectorySeparatorChar + "Journal.sqlite3";
            Directory.CreateDirectory(Path.GetDirectoryName(connectionPath));
            // соединение
            connectionWrite = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = connectionPath, BinaryGUID = true }.ToString(), true);
            // если файла нет или он пуст, то создать его
            if (!File.Exists(connectionPath) || new FileInfo(connectionPath).Length == 0) {
                // создать файл базы данных SQLite
                SQLiteConnection.CreateFile(connectionPath);
                // соединение, создание и наполнение таблиц
                if (!CreateSchema()) return;
            }
            else {
                connectionWrite.Open();
            }
            // буфер объектов, ожидающих записи
            body = new BlockingQueue<JournalItem>(false);
            // поток записи в БД
            threadWrite = new Thread(WriteLoop) { IsBackground = true };
            threadWrite.Start();
        }

        /// <summary>
        /// создание схемы, собственно сохранение данных этим методом не выполнятся, это делает другой метод в другом потоке
        /// </summary>
        private bool CreateSchema() {
            try {
                // CreateSchema is reached right after CreateFile, when the connection created in
                // Start is still closed, so it opens it here.
                if (connectionWrite.State != ConnectionState.Open)
                    connectionWrite.Open();
                IDbCommand command = connectionWrite.CreateCommand();
                // Journal and Events are created by separate commands; if the second fails the
                // file keeps the Journal table without Events, and because the file is then
                // non-empty, later Starts will not recreate the schema.
                command.CommandText = CREATE_SCHEME_Journal;
                command.ExecuteNonQuery();
                command = connectionWrite.CreateCommand();
                command.CommandText = CREATE_SCHEME_Events;
                command.ExecuteNonQuery();
                return true;
            }
            catch (Exception exception) {
                ipluginhost.Logger.LogError("AutoGRAPHMonitor - failed to create journal-table for database=[{0}], exception=[{1}]", connectionWrite?.Database, exception.Message);
            }
            return false;
        }

        /// <summary>
        /// остановка записи в журнал, закрытие файла
        /// </summary>
        public void Stop() {
            // Stop pushes the end-of-queue signal and waits for the writer thread, so the Stop
            // marker and all pending items are written before the connection closes below. Without
            // the Join the connection could close under the writer.
            if (body != null) {
                body.Stop();
                threadWrite.Join();
            }
            // Clearing body makes later Enqueue calls no-ops instead of filling a queue no thread
            // reads.
            body = null;
            if (connectionWrite == null) return;
            connectionWrite.Close();
            connectionWrite = null;
        }
    }
}
