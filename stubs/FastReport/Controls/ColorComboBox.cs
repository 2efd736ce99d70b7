// Stand-in for FastReport (reporting engine): a colour picker: a drop-down of the known colours.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FastReport.Controls
{
    public class ColorComboBox : ComboBox
    {
        public ColorComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Items.AddRange(Enum.GetValues(typeof(KnownColor)).Cast<KnownColor>().Select(c => (object)Color.FromKnownColor(c)).ToArray());
        }

        public bool ShowColorName { get; set; }

        public event EventHandler ColorSelected;

        public Color Color
        {
            get => SelectedItem is Color c ? c : Color.Transparent;
            set
            {
                int index = Items.IndexOf(value);
                if (index < 0)
                    index = Items.Add(value);
                SelectedIndex = index;
            }
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            ColorSelected?.Invoke(this, EventArgs.Empty);
        }
    }
}
