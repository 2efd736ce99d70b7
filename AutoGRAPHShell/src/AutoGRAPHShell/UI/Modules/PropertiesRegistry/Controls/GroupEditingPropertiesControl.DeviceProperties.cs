using System;
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    public partial class GroupEditingPropertiesControl : 
        XtraUserControl
    {
        [Serializable]
        private sealed class DelegateCache
        {
            public static Func<InstalledModule, bool> RegistryModuleFilter;
            public static Func<ElementTreeViewNode, bool> RootNodeFilter;
            public static Func<ElementTreeViewNode, Guid> NodeIdSelector;
            public static Func<InstalledModule, bool> DeviceDataModuleFilter;
            public static Func<DevExpress.XtraTreeList.Nodes.TreeListNode, bool> VisibleTreeNodeFilter;
            public static Func<DevExpress.XtraTreeList.Nodes.TreeListNode, bool> VisibleListNodeFilter;
            public static Func<ElementTreeViewNode, Guid> NodeIdGetter;
            public static Func<TableDeviceProperty, PropertyTableItem> TableItemSelector;
            public static Func<TableDeviceProperty, PropType> PropertyTypeSelector;
            public static Func<TableDeviceProperty, PropType> DeclaredTypeSelector;
            public static Func<PropertyTableItem, bool> TableItemFilter;
            public static Func<TableDeviceProperty, PropertyTableItem> LinkedTableItemSelector;
            public static Func<TableDeviceProperty, PropType> LinkedTypeSelector;
            public static Func<PropertyTableItem, bool> LinkedTableItemFilter;
            public static Func<TableDeviceProperty, bool> EmptyIdFilter;
            public static readonly DelegateCache Instance = new DelegateCache();

            internal bool IsPropertiesRegistryModule(InstalledModule e) => e.Module is PropertiesRegistry;

            internal bool IsRootNode(ElementTreeViewNode e) => e.ParentID == Guid.Empty;

            internal Guid GetNodeId(ElementTreeViewNode e) => e.ID;

            internal bool IsDeviceDataModule(InstalledModule e) => e.Module is AGInterfaces.IDeviceDataBase;

            internal bool IsNodeVisible(DevExpress.XtraTreeList.Nodes.TreeListNode e) => e.Visible;

            internal bool IsListNodeVisible(DevExpress.XtraTreeList.Nodes.TreeListNode e) => e.Visible;

            internal Guid GetNodeGuid(ElementTreeViewNode e) => e.ID;

            internal PropertyTableItem GetTableItem(TableDeviceProperty e) => e.TableItem;

            internal PropType GetDeclaredType(TableDeviceProperty e) => e.Type;

            internal PropType GetPropertyType(TableDeviceProperty e) => e.Type;

            internal bool HasTableItem(PropertyTableItem e) => e != null;

            internal PropertyTableItem GetLinkedTableItem(TableDeviceProperty e) => e.TableItem;

            internal PropType GetLinkedType(TableDeviceProperty e) => e.Type;

            internal bool IsTableItemPresent(PropertyTableItem e) => e != null;

            internal bool IsIdEmpty(TableDeviceProperty e) => e.ID == Guid.Empty;
        }

        private sealed class SecurityLevelFilter
        {
            public SecurityLevel SecurityLevel;

            internal SecurityLevel GetSecurityLevel(ElementTreeViewNode e) => this.SecurityLevel;
        }

        private sealed class ChildNodeFilter
        {
            public ElementTreeViewNode ParentNode;

            internal bool IsChildOfParentNode(ElementTreeViewNode e) => e.ParentID == this.ParentNode.ID;
        }

        private sealed class OtherPropertyEditFilter
        {
            public TableDeviceProperty CurrentProperty;
            public TreeListLookUpEdit LookUpEdit;

            internal bool MatchesOtherEditValue(TableDeviceProperty e) => e != this.CurrentProperty && (e.ID == ((Guid)this.LookUpEdit.EditValue));
        }

        private sealed class OtherPropertyIdFilter
        {
            public TableDeviceProperty Property;

            internal bool IsDifferentWithSameId(TableDeviceProperty e) => e != this.Property && e.ID == this.Property.ID;
        }

        private sealed class PropertyIdMatcher
        {
            public Guid TargetId;

            internal bool HasTreePropertyId(TreeDeviceProperty e) => e.ID == this.TargetId;
        }

        private sealed class GuidFilterContext
        {
            public Guid TargetId;

            internal bool HasTablePropertyId(TableDeviceProperty e) => e.ID == this.TargetId;
        }

        private sealed class PropertyGroupContext
        {
            public KeyValuePair<Guid, PropertyTableItem[]> ItemsById;

            internal bool MatchesItemsKey(TableDeviceProperty e) => e.ID == this.ItemsById.Key;

            internal bool MatchesItemsKeyCheck(TableDeviceProperty e) => e.ID == this.ItemsById.Key;
        }

        private sealed class RegistryGroupNodeFilter
        {
            public KeyValuePair<Guid, RegistryProperty[]> RegistryPropertiesById;
            public Func<ElementTreeViewNode, bool> NodeFilter;

            internal bool MatchesRegistryKey(ElementTreeViewNode e) => e.ID == this.RegistryPropertiesById.Key;
        }

        private sealed class DefaultGroupContext
        {
            public KeyValuePair<Guid, RegistryProperty[]> RegistryPropertiesById;
            public Func<ElementTreeViewNode, bool> NodeFilter;

            internal bool MatchesRegistryKey(ElementTreeViewNode e) => e.ID == this.RegistryPropertiesById.Key;
        }

        private sealed class RegistryItemNodeFilter
        {
            public KeyValuePair<Guid, RegistryProperty[]> RegistryPropertiesById;
            public Func<ElementTreeViewNode, bool> NodeFilter;

            internal bool MatchesRegistryKey(ElementTreeViewNode e) => e.ID == this.RegistryPropertiesById.Key;
        }

        private sealed class RegistryValueNodeFilter
        {
            public KeyValuePair<Guid, RegistryProperty[]> RegistryPropertiesById;
            public Func<ElementTreeViewNode, bool> NodeFilter;

            internal bool MatchesRegistryKey(ElementTreeViewNode e) => e.ID == this.RegistryPropertiesById.Key;
        }

        private sealed class PropertyIdMatcher2
        {
            public Guid TargetId;

            internal bool HasPropertyId(TableDeviceProperty e) => e.ID == this.TargetId;
        }

        private sealed class RegistryGroupContext
        {
            public KeyValuePair<Guid, PropertyTableItem[]> TableItemsById;

            internal bool MatchesTableItemsKey(TableDeviceProperty e) => e.ID == this.TableItemsById.Key;
        }

        private sealed class RowValidationContext
        {
            public TableDeviceProperty CurrentProperty;

            internal bool IsDateFromUnset(TableDeviceProperty e) => e != this.CurrentProperty && e.ID == this.CurrentProperty.ID && e.DateFrom == null;
        }

        private sealed class OtherPropertySameIdFilter
        {
            public TableDeviceProperty CurrentProperty;

            internal bool IsOtherWithSameId(TableDeviceProperty e) => e != this.CurrentProperty && e.ID == this.CurrentProperty.ID;
        }
    }

    public abstract class DeviceProperty
    {
        internal TimeZoneInfo TimeZone;

        internal ElementTreeViewNode Node;

        private Guid id;

        private Guid parentId;

        public Guid ID
        {
            get => this.id;
            set => this.id = value;
        }

        public Guid ParentID
        {
            get => this.parentId;
            set => this.parentId = value;
        }

        public string Name => this.Node?.Name;

        public string Identifier => this.Node?.Identifier;

        public string Number => this.Node?.Number;

        public int? SerialNo => this.Node?.SerialNo;

        public int ImageIndex
        {
            get => this.Node == null 
                ? -1 
                : this.Node.Type == GroupNodeType.Group ? 0 : 2;
            set
            {
	            if (this.Node != null)
	            {
		            this.Node.ImageIndex = value;
	            }
            }
        }

        public abstract PropType Type { get; set; }

        public abstract object Value { get; set; }

        public abstract string Comment { get; set; }

        public abstract DateTime? DateFrom { get; set; }

        public abstract DateTime? DateTo { get; set; }

        protected DeviceProperty()
        {
        }

        internal DeviceProperty(ElementTreeViewNode paNode,
            TimeZoneInfo paTimeZoneInfo)
        {
            this.Node = paNode;
            this.ParentID = paNode.ParentID;
            this.TimeZone = paTimeZoneInfo;
            this.ID = paNode.ID;
        }
    }

    public class TreeDeviceProperty : 
        DeviceProperty
    {
        internal readonly RegistryProperty BackingProperty;

        public TreeDeviceProperty()
        {
        }

        internal TreeDeviceProperty(ElementTreeViewNode paNode, RegistryProperty paRegistryProperty,
            TimeZoneInfo paTimeZoneInfo) : base(paNode, paTimeZoneInfo)
        {
            this.BackingProperty = paRegistryProperty;
        }

        public override PropType Type
        {
            get => this.BackingProperty.type;
            set => this.BackingProperty.type = value;
        }

        public override object Value
        {
            get => this.BackingProperty.value;
            set => this.BackingProperty.value = value;
        }

        public override string Comment
        {
            get => this.BackingProperty.comment;
            set => this.BackingProperty.comment = value;
        }

        public override DateTime? DateFrom
        {
            get => 
                this.BackingProperty.value is PropertyTable propertyTable 
                    ? (propertyTable.GetDateTimeFrom() is DateTime dateTime 
                        ? new DateTime?(TimeZoneInfo.ConvertTimeFromUtc(dateTime, this.TimeZone)) 
                        : null) 
                        : null;
            set
            {
            }
        }

        public override DateTime? DateTo
        {
            get => 
                this.BackingProperty.value is PropertyTable propertyTable 
                    ? (propertyTable.GetDateTimeTo() is DateTime dateTime 
                        ? new DateTime?(TimeZoneInfo.ConvertTimeFromUtc(dateTime, this.TimeZone)) 
                        : null)
                        : null;
            set
            {
            }
        }

        public void CorrectByType()
        {
            this.BackingProperty.correctByType();
        }
    }

    public partial class TableDeviceProperty : 
        DeviceProperty
    {
        internal PropType type;

        internal PropertyTableItem TableItem;

        public TableDeviceProperty()
        {
        }

        internal TableDeviceProperty(ElementTreeViewNode paNode, PropType paPropType,
            PropertyTableItem paPropertyTableItem, TimeZoneInfo paTimeZoneInfo)
            : base(paNode, paTimeZoneInfo)
        {
            this.type = paPropType;
            this.TableItem = paPropertyTableItem;
        }

        public override PropType Type
        {
            get => this.type;
            set => this.type = value;
        }

        public override object Value
        {
            get => this.TableItem?.value;
            set
            {
	            if (this.TableItem != null)
	            {
		            this.TableItem.value = value;
	            }
            }
        }

        public override string Comment
        {
            get => this.TableItem?.comment;
            set
            {
	            if (this.TableItem != null)
	            {
		            this.TableItem.comment = value;
	            }
            }
        }

        public override DateTime? DateFrom
        {
            get => 
                this.TableItem == null 
                    ? null 
                    : (this.TableItem.startDT ?? this.TableItem.startDT).HasValue
                        ? new DateTime?(TimeZoneInfo.ConvertTimeFromUtc(this.TableItem.startDT.Value, this.TimeZone))
                        : null;
            set
            {
	            if (this.TableItem != null)
	            {
		            this.TableItem.startDT = 
			            value?.Ticks is long num 
				            ? new DateTime?(TimeZoneInfo.ConvertTimeToUtc(new DateTime(num, DateTimeKind.Unspecified), this.TimeZone))
				            : null;
	            }
            }
        }

        public override DateTime? DateTo
        {
            get => 
                this.TableItem == null 
                    ? null 
                    : (this.TableItem.endDT ?? this.TableItem.endDT).HasValue
                        ? new DateTime?(TimeZoneInfo.ConvertTimeFromUtc(this.TableItem.endDT.Value, this.TimeZone))
                        : null;
            set
            {
	            if (this.TableItem != null)
	            {
		            this.TableItem.endDT = 
			            value?.Ticks is long num 
				            ? new DateTime?(TimeZoneInfo.ConvertTimeToUtc(new DateTime(num, DateTimeKind.Unspecified), this.TimeZone)) 
				            : null;
	            }
            }
        }
    }
}
