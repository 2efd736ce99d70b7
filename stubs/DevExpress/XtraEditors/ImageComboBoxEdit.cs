// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Combo box whose items are Properties.Items (text, value, image index); the value is the chosen
    /// item's Value, and setting a value chooses the item standing for it.
    /// </summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        private object value;

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        public ImageComboBoxEdit()
        {
            Properties.Items.CollectionChanged += (s, e) =>
            {
                Items.Clear();
                foreach (var item in Properties.Items)
                    Items.Add(item);
                Select(value);
            };
        }

        public new RepositoryItemImageComboBox Properties { get; } = new RepositoryItemImageComboBox();

        /// <summary>A translucent colour (as a tint) is shown over the window's colour: a combo box paints no transparency.</summary>
        public override System.Drawing.Color BackColor
        {
            get => base.BackColor;
            set
            {
                System.Drawing.Color under = System.Drawing.SystemColors.Window;
                base.BackColor = value.A == 255 || value.IsEmpty ? value : System.Drawing.Color.FromArgb(
                    (value.R * value.A + under.R * (255 - value.A)) / 255, (value.G * value.A + under.G * (255 - value.A)) / 255, (value.B * value.A + under.B * (255 - value.A)) / 255);
            }
        }

        public override object EditValue
        {
            get => value;
            set
            {
                this.value = value;
                Select(value);
            }
        }

        private void Select(object v)
        {
            ImageComboBoxItem item = Properties.Items.GetItem(v);
            int index = item == null ? -1 : Items.IndexOf(item);
            if (SelectedIndex != index)
                SelectedIndex = index;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            var item = SelectedItem as ImageComboBoxItem;
            if (item != null)
                value = item.Value;
            base.OnSelectedIndexChanged(e);
        }

        private ValueEdit valueEdit;

        /// <summary>
        /// The editor seen as a BaseEdit (the vendor's editors all are; this one stands over a ComboBox): a value
        /// editor whose EditValue is this editor's.
        /// </summary>
        public static explicit operator BaseEdit(ImageComboBoxEdit edit)
        {
            if (edit == null)
                return null;
            return edit.valueEdit ?? (edit.valueEdit = new ValueEdit(edit));
        }

        private sealed class ValueEdit : BaseEdit
        {
            private readonly ImageComboBoxEdit owner;

            public ValueEdit(ImageComboBoxEdit owner)
            {
                this.owner = owner;
            }

            public override object EditValue
            {
                get => owner.EditValue;
                set => owner.EditValue = value;
            }
        }
    }
}
