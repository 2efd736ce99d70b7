using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using IAutoGRAPHShell = AGInterfaces.IAutoGRAPHShell;

namespace AutoGRAPHMonitor.UI
{
    /// <summary>
    /// The grid of events: the rules that fired (and the marks of the monitoring's start and stop) as they come, or the
    /// events the journal of the scheme holds for a period.
    /// </summary>
    public class UC_EventGrid : UserControl
    {
        internal IAutoGRAPHShell Shell;

        /// <summary>The scheme whose journal is read.</summary>
        private string schemeFilter;

        private ModIndSettings settings;

        private readonly BindingList<JournalBaseItem> rows = new BindingList<JournalBaseItem>();
        private readonly GridControl grid = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView view = new GridView();

        public UC_EventGrid()
        {
            grid.MainView = view;
            view.GridControl = grid;
            int index = 0;
            foreach (var field in new[] { nameof(JournalItem.DTLocal), nameof(JournalItem.DeviceName), nameof(JournalItem.ParamCaption),
                nameof(JournalItem.ValuePrevText), nameof(JournalItem.ValueText), nameof(JournalItem.Severity), nameof(JournalItem.Message) })
                view.Columns.Add(new GridColumn { FieldName = field, Caption = field, Visible = true, VisibleIndex = index++ });
            grid.DataSource = rows;
            Controls.Add(grid);
        }

        /// <summary>The rows shown, newest first.</summary>
        public JournalBaseItem[] Items => rows.ToArray();

        internal void SchemeGuid_2_SchemeFilter(string schemeGuid)
        {
            schemeFilter = schemeGuid;
        }

        internal void RaiseConfigurationChanged(string[] customProps, ModIndSettings settings)
        {
            this.settings = settings;
        }

        /// <summary>A mark of the monitoring's start or stop.</summary>
        internal void AddItem(EventType type)
        {
            rows.Insert(0, new JournalEventItem { DT = DateTime.UtcNow, DeviceName = type.ToString() });
        }

        /// <summary>A rule that fired.</summary>
        internal void AddItem(JournalItem item, RuleContainer rule)
        {
            rows.Insert(0, item);
        }

        /// <summary>
        /// Shows the events the journal of the scheme holds from from to to (local times) whose severity is in the mask,
        /// newest first. Until the panel hands the shell over, no journal is known and nothing is shown.
        /// </summary>
        internal void Apply(DateTime from, DateTime to, EventSeverity mask, MonitorController controller)
        {
            rows.RaiseListChangedEvents = false;
            rows.Clear();
            string path = Shell == null ? null : Path.Combine(Shell.UserDataFolder, MonitorModule.SUBDIR, schemeFilter ?? "", "Journal.sqlite3");
            if (path != null && File.Exists(path))
            {
                var devices = controller?.elements;
                using (var connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = path, BinaryGUID = true }.ToString(), true))
                {
                    connection.Open();
                    var command = new SQLiteCommand(
                        "SELECT ID, DT, DeviceID, ValueText, ValuePrevText, ParamCaption, ParamName, RuleID, RuleType, Severity, DTEvent, Counter, CustomData FROM Journal WHERE DTEvent >= @From AND DTEvent < @To ORDER BY DTEvent DESC") { Connection = connection };
                    command.Parameters.AddRange(new[] { new SQLiteParameter("From", from.ToUniversalTime()), new SQLiteParameter("To", to.ToUniversalTime()) });
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                        {
                            int severity = Convert.ToInt32(reader["Severity"]);
                            if (((int)mask & (1 << severity)) == 0)
                                continue;
                            var deviceId = (Guid)reader["DeviceID"];
                            ElementItem device = null;
                            if (devices != null)
                                lock (devices)
                                    devices.TryGetValue(deviceId, out device);
                            rows.Add(new JournalItem
                            {
                                ID = Convert.ToInt64(reader["ID"]),
                                DT = DateTime.SpecifyKind(Convert.ToDateTime(reader["DT"]), DateTimeKind.Utc),
                                DeviceID = deviceId,
                                DeviceName = device?.Name ?? deviceId.ToString(),
                                ValueText = Convert.ToString(reader["ValueText"]),
                                ValuePrevText = Convert.ToString(reader["ValuePrevText"]),
                                ParamCaption = Convert.ToString(reader["ParamCaption"]),
                                ParamName = Convert.ToString(reader["ParamName"]),
                                RuleID = (Guid)reader["RuleID"],
                                RuleType = (RuleType)Convert.ToInt32(reader["RuleType"]),
                                Severity = severity,
                                EventDTUTC = DateTime.SpecifyKind(Convert.ToDateTime(reader["DTEvent"]), DateTimeKind.Utc),
                                Counter = Convert.ToInt32(reader["Counter"]),
                                CustomData = ImageExtensions.DeserializeFromBytes<JournalItemCustomData>((byte[])reader["CustomData"], true)
                            });
                        }
                }
            }
            rows.RaiseListChangedEvents = true;
            rows.ResetBindings();
        }
    }
}
