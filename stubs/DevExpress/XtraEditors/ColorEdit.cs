// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Colour editor: shows the colour; its drop-down is the colour dialog. The value is a Color,
    /// or the ARGB integer when the properties ask for StoreColorAsInteger.</summary>
    public class ColorEdit : PopupBaseEdit
    {
        public ColorEdit()
        {
            Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemColorEdit();
        }

        public new RepositoryItemColorEdit Properties => (RepositoryItemColorEdit)base.Properties;

        public event EventHandler ColorChanged;

        public Color Color
        {
            get
            {
                if (EditValue is Color)
                    return (Color)EditValue;
                if (EditValue is int)
                    return Color.FromArgb((int)EditValue);
                return Color.Empty;
            }
            set { EditValue = value; }
        }

        private bool StoreAsInteger => Properties.StoreColorAsInteger;

        protected override object NormalizeValue(object value)
        {
            value = base.NormalizeValue(value);
            if (value == null)
                return null;
            Color color;
            if (value is Color)
                color = (Color)value;
            else if (value is int || value is long)
                color = Color.FromArgb(Convert.ToInt32(value));
            else if (value is string)
            {
                int argb;
                color = int.TryParse((string)value, out argb) ? Color.FromArgb(argb) : Color.FromName((string)value);
            }
            else
                return null;
            return StoreAsInteger ? color.ToArgb() : color;
        }

        /// <summary>The value held takes the type the properties now ask for.</summary>
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            EditValue = EditValue;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            ColorChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseColorChanged(this);
        }

        protected override object ParseText(string text)
        {
            return EditValue;
        }

        protected override string GetDisplayText()
        {
            var color = Color;
            return Properties.RaiseCustomDisplayText(this, EditValue, EditValue == null || color.IsEmpty ? string.Empty : color.IsNamedColor ? color.Name : "#" + color.ToArgb().ToString("X8"));
        }

        protected override void RefreshDisplay()
        {
            base.RefreshDisplay();
            TextBox.ReadOnly = true;
            var color = Color;
            TextBox.BackColor = EditValue == null || color.IsEmpty || color.A == 0 ? SystemColors.Window : Color.FromArgb(255, color);
        }

        public override void ShowPopup()
        {
            if (Properties.ReadOnly)
                return;
            using (var dialog = new ColorDialog { Color = Color })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Color = dialog.Color;
            }
        }
    }
}
