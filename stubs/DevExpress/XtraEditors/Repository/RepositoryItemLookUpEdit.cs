// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Collections;
using System.Reflection;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of a look-up editor: the rows it offers and which members show and give the value.</summary>
    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public System.Drawing.Size PopupFormMinSize { get; set; }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public int PopupWidth { get; set; }
        /// <summary>Width of the drop-down list (0: as wide as its columns).</summary>
        public int PopupFormWidth { get; set; }
        public string DisplayMember { get; set; }
        /// <summary>The field that identifies a row (used with ValueMember to find the chosen row).</summary>
        public string KeyMember { get; set; }
        public string ValueMember { get; set; }
        public string NullText { get; set; }
        public bool ShowFooter { get; set; }
        public bool ValidateOnEnterKey { get; set; }
        public bool ShowHeader { get; set; }
        public bool ShowLines { get; set; }
        public bool ShowPopupShadow { get; set; } = true;
        public int DropDownRows { get; set; } = 7;
        public bool SuppressMouseEventOnOuterMouseClick { get; set; }

        /// <summary>Takes the item's settings and its rows, with the members that show them and give the value, and its QueryPopUp handlers.</summary>
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (!(item is RepositoryItemLookUpEdit source))
                return;
            DataSource = source.DataSource;
            DisplayMember = source.DisplayMember;
            ValueMember = source.ValueMember;
            KeyMember = source.KeyMember;
            NullText = source.NullText;
            QueryPopUp = source.QueryPopUp;
        }

        /// <summary>The look-up editor a bar edit item shows for the item: it takes the item's rows and members, again when they change.</summary>
        public override System.Windows.Forms.Control CreateEditorControl()
        {
            var editor = new LookUpEdit();
            editor.Properties.Assign(this);
            PropertiesChanged += delegate { editor.Properties.Assign(this); };
            return editor;
        }

        /// <summary>Raised before the drop-down opens; a handler may cancel it.</summary>
        public event System.ComponentModel.CancelEventHandler QueryPopUp;

        private int updateLevel;

        /// <summary>Starts a batch of changes; the editors read the settings again after the last EndUpdate.</summary>
        public void BeginUpdate()
        {
            updateLevel++;
        }

        public void EndUpdate()
        {
            if (updateLevel > 0 && --updateLevel == 0)
                OnPropertiesChanged();
        }

        internal bool RaiseQueryPopUp(object editor)
        {
            var args = new System.ComponentModel.CancelEventArgs();
            QueryPopUp?.Invoke(editor, args);
            return !args.Cancel;
        }

        /// <summary>Index of the first data source row whose member equals value; -1 when none does.</summary>
        public int GetDataSourceRowIndex(string fieldName, object value)
        {
            var rows = DataSource as IEnumerable;
            if (rows == null)
                return -1;
            int index = 0;
            foreach (var row in rows)
            {
                if (Equals(GetMemberValue(row, fieldName), value))
                    return index;
                index++;
            }
            return -1;
        }

        /// <summary>ValueMember of the first row whose DisplayMember shows the text; null when none does.</summary>
        public object GetKeyValueByDisplayText(string displayText)
        {
            var rows = DataSource as IEnumerable;
            if (rows == null)
                return null;
            foreach (var row in rows)
            {
                if (Convert.ToString(GetMemberValue(row, DisplayMember)) == displayText)
                    return GetMemberValue(row, ValueMember);
            }
            return null;
        }

        /// <summary>Row at index in the data source, or null.</summary>
        public object GetDataSourceRow(int index)
        {
            var rows = DataSource as IEnumerable;
            if (rows == null || index < 0)
                return null;
            int i = 0;
            foreach (var row in rows)
            {
                if (i++ == index)
                    return row;
            }
            return null;
        }

        /// <summary>The text shown for a value: its row's DisplayMember, the value itself where no row holds it.</summary>
        internal string RowDisplayText(object value)
        {
            object row = GetDataSourceRow(GetDataSourceRowIndex(ValueMember, value));
            return System.Convert.ToString(row == null ? value : GetMemberValue(row, DisplayMember));
        }

        /// <summary>Value of the member in the row at index in the data source, or null.</summary>
        public object GetDataSourceValue(string fieldName, int index)
        {
            var row = GetDataSourceRow(index);
            return row == null ? null : GetMemberValue(row, fieldName);
        }

        /// <summary>Value of a property or field of a row; the row itself when member is empty.</summary>
        public static object GetMemberValue(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member))
                return row;
            var type = row.GetType();
            var property = type.GetProperty(member, BindingFlags.Public | BindingFlags.Instance);
            if (property != null)
                return property.GetValue(row, null);
            var field = type.GetField(member, BindingFlags.Public | BindingFlags.Instance);
            return field?.GetValue(row);
        }

        /// <summary>Whether a text typed that no row shows is taken as the value.</summary>
        public DevExpress.Utils.DefaultBoolean AcceptEditorTextAsNewValue { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
    }
}
