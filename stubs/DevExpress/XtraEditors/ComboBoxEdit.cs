// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Combo box editor over a ComboBox whose items are Properties.Items; the value is the chosen item.</summary>
    public class ComboBoxEdit : ComboBox
    {
        /// <summary>Validates the editor now (raises Validating); false when a handler cancelled.</summary>
        public bool DoValidate()
        {
            var e = new System.ComponentModel.CancelEventArgs();
            OnValidating(e);
            return !e.Cancel;
        }

        public object MenuManager { get; set; }

        public ComboBoxEdit() : this(new RepositoryItemComboBox())
        {
        }

        /// <summary>For editors whose Properties are a RepositoryItemComboBox subclass (MRUEdit).</summary>
        protected ComboBoxEdit(RepositoryItemComboBox properties)
        {
            Properties = properties;
            Properties.Items.CollectionChanged += (s, e) =>
            {
                Items.Clear();
                foreach (var item in Properties.Items)
                    Items.Add(item);
            };
        }

        public RepositoryItemComboBox Properties { get; }

        /// <summary>Rows the drop-down shows (Properties.DropDownRows); data bindings set it on the editor.</summary>
        public int DropDownRows
        {
            get => Properties.DropDownRows;
            set => Properties.DropDownRows = value;
        }

        public IStyleController StyleController { get; set; }

        public event EventHandler EditValueChanged;

        /// <summary>A button of the editor was pressed (the stand-in shows only the drop-down button, which opens the list).</summary>
        public event ButtonPressedEventHandler ButtonClick;

        /// <summary>Raised when a button is pressed (the stand-in shows only the drop-down button, which opens the list).</summary>
        public event ButtonPressedEventHandler ButtonPressed;

        /// <summary>Raised before EditValue is set; a handler that cancels keeps the old value.</summary>
        public event ChangingEventHandler EditValueChanging;

        /// <summary>Raised before the list drops down; a handler may fill the items or cancel the drop-down.</summary>
        public event System.ComponentModel.CancelEventHandler QueryPopUp;

        protected override void OnDropDown(EventArgs e)
        {
            var args = new System.ComponentModel.CancelEventArgs();
            QueryPopUp?.Invoke(this, args);
            base.OnDropDown(e);
            if (args.Cancel)
                DroppedDown = false;
        }

        public virtual object EditValue
        {
            get => SelectedIndex >= 0 ? SelectedItem : Text;
            set
            {
                var changing = new ChangingEventArgs(EditValue, value);
                EditValueChanging?.Invoke(this, changing);
                if (changing.Cancel)
                    return;
                value = changing.NewValue;
                int index = value == null ? -1 : Items.IndexOf(value);
                if (index >= 0)
                    SelectedIndex = index;
                else
                    Text = Convert.ToString(value);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            if (Properties.TextEditStyle != TextEditStyles.Standard)
                DropDownStyle = ComboBoxStyle.DropDownList;
            base.OnHandleCreated(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            EditValueChanged?.Invoke(this, e);
        }

        /// <summary>The chosen item's index; an index outside the items (set before they are filled) chooses none.</summary>
        public new int SelectedIndex
        {
            get => base.SelectedIndex;
            set => base.SelectedIndex = value >= -1 && value < Items.Count ? value : -1;
        }
    }
}
