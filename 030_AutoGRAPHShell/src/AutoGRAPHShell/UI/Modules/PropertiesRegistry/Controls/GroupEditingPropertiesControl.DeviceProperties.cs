/*
 * Adapts registry property data into flat rows for group editing: each row pairs a tree node with
 * a time zone and exposes a type, value, comment and validity dates. DeviceProperty supplies the
 * node-derived identity columns, and its two subclasses differ in where the editable data lives.
 * TreeDeviceProperty forwards to a whole RegistryProperty and only reads dates from a
 * PropertyTable value. TableDeviceProperty forwards to a single PropertyTableItem and lets dates
 * be written back. Dates are kept in UTC in the underlying objects and shown in the row's time
 * zone.
 */
using System;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.Registry;
using AutoGRAPHShell.Managers;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.ViewInfo;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Modules.PropertiesRegistry.Dialogs;
using AutoGRAPHShell.UI.Modules.Registry;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    public partial class GroupEditingPropertiesControl : XtraUserControl
    {
    }

    /// <summary>
    /// Base row. The display members read through Node and yield null when no node is attached.
    /// </summary>
    public abstract class DeviceProperty
    {
        public abstract PropType Type { get; set; }
        public abstract object Value { get; set; }
        public abstract string Comment { get; set; }
        public abstract DateTime? DateFrom { get; set; }
        public abstract DateTime? DateTo { get; set; }

        public Guid ID { get; set; }
        public Guid ParentID { get; set; }
        /// <summary>
        /// Название
        /// </summary>
        public string Name => Node?.Name;
        /// <summary>
        /// Устройство
        /// </summary>
        public string Identifier => Node?.Identifier;
        /// <summary>
        /// Инвентарный номер
        /// </summary>
        public string Number => Node?.Number;
        /// <summary>
        /// Порядковый номер
        /// </summary>
        public int? SerialNo => Node?.SerialNo;
        /// <summary>
        /// Иконка
        /// </summary>
        public int ImageIndex
        {
            // No node gives -1, the default GroupNodeType gives 0 and any other node type gives 2.
            get => Node == null ? -1 : Node.Type == default(GroupNodeType) ? 0 : 2;
            set
            {
                // Assignments are dropped when no node is attached.
                if (Node != null)
                    Node.ImageIndex = value;
            }
        }

        /// <summary>
        /// Zone used to convert stored UTC dates for display and edited dates back to UTC.
        /// </summary>
        internal TimeZoneInfo TimeZone;
        internal ElementTreeViewNode Node;

        protected DeviceProperty()
        {

        }

        /// <summary>
        /// ID and ParentID are copied once here, so they keep these values even if the node changes
        /// later.
        /// </summary>
        internal DeviceProperty(ElementTreeViewNode node, TimeZoneInfo tz)
        {
            Node = node;
            TimeZone = tz;

            ID = node.ID;
            ParentID = node.ParentID;
        }
    }

    /// <summary>
    /// Row backed by a whole RegistryProperty, whose type, value and comment it edits directly.
    /// </summary>
    public class TreeDeviceProperty : DeviceProperty
    {
        internal readonly RegistryProperty RegistryProperty;

        public TreeDeviceProperty()
        {

        }

        internal TreeDeviceProperty(ElementTreeViewNode node, RegistryProperty rp, TimeZoneInfo tz) : base(node, tz)
        {
            RegistryProperty = rp;
        }

        public override PropType Type { get => RegistryProperty.type; set => RegistryProperty.type = value; }
        public override object Value { get => RegistryProperty.value; set => RegistryProperty.value = value; }
        public override string Comment { get => RegistryProperty.comment; set => RegistryProperty.comment = value; }
        public override DateTime? DateFrom
        {
            get
            {
                // Dates exist only when the value is a PropertyTable; any other value yields null.
                var t = RegistryProperty.value as PropertyTable;

                if (t == null)
                    return null;

                var dateTime = t.GetDateTimeFrom();

                // The table date is treated as UTC; for example, 07:00 UTC with a UTC+3 zone shows
                // as 10:00.
                return dateTime == null ? null : (DateTime?)TimeZoneInfo.ConvertTimeFromUtc(dateTime.Value, TimeZone);
            }
            // Assignments are ignored, so these dates are read-only for this row.
            set { }
        }

        public override DateTime? DateTo
        {
            get
            {
                var t = RegistryProperty.value as PropertyTable;

                if (t == null)
                    return null;

                var dateTime = t.GetDateTimeTo();

                return dateTime == null ? null : (DateTime?)TimeZoneInfo.ConvertTimeFromUtc(dateTime.Value, TimeZone);
            }
            set { }
        }

        /// <summary>
        /// Delegates to the registry property's own correctByType.
        /// </summary>
        public void CorrectByType()
        {
            RegistryProperty.correctByType();
        }
    }

    /// <summary>
    /// Row backed by one PropertyTableItem, whose value, comment and start and end dates it edits.
    /// </summary>
    public class TableDeviceProperty : DeviceProperty
    {
        /// <summary>
        /// The type lives only in this row, not in the table item.
        /// </summary>
        PropType _type;
        internal PropertyTableItem TableItem;

        public TableDeviceProperty()
        {

        }

        internal TableDeviceProperty(ElementTreeViewNode node, PropType type, PropertyTableItem pti, TimeZoneInfo tz) : base(node, tz)
        {
            _type = type;
            TableItem = pti;
        }

        public override PropType Type { get => _type; set => _type = value; }
        /// <summary>
        /// With no table item, reads return null and writes are ignored.
        /// </summary>
        public override object Value { get => TableItem?.value; set { if (TableItem != null) TableItem.value = value; } }
        public override string Comment { get => TableItem?.comment; set { if (TableItem != null) TableItem.comment = value; } }
        public override DateTime? DateFrom
        {
            get => TableItem?.startDT == null ? null : new DateTime?(TimeZoneInfo.ConvertTimeFromUtc(TableItem.startDT.Value, TimeZone));  
            set
            {
                // The kind is reset to Unspecified because ConvertTimeToUtc rejects a Local or Utc
                // DateTime whose kind disagrees with the source zone. For example, 10:00 entered
                // in UTC+3 is stored as 07:00 UTC.
                if (TableItem != null)
                    TableItem.startDT = value == null ? null : new DateTime?(TimeZoneInfo.ConvertTimeToUtc(new DateTime(value.Value.Ticks, DateTimeKind.Unspecified), TimeZone));
            }
        }
        public override DateTime? DateTo 
        {
            get => TableItem?.endDT == null ? null : new DateTime?(TimeZoneInfo.ConvertTimeFromUtc(TableItem.endDT.Value, TimeZone));
            set
            {
                // Same conversion as DateFrom, applied to the end date.
                if (TableItem != null)
                    TableItem.endDT = value == null ? null : new DateTime?(TimeZoneInfo.ConvertTimeToUtc(new DateTime(value.Value.Ticks, DateTimeKind.Unspecified), TimeZone));
            }
        }
    }
}
