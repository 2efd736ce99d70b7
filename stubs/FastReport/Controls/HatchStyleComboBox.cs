// Stand-in for FastReport (reporting engine): a drop-down of the hatch styles.
using System;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace FastReport.Controls
{
    public class HatchStyleComboBox : ComboBox
    {
        public HatchStyleComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Items.AddRange(Enum.GetNames(typeof(HatchStyle)).Distinct().Cast<object>().ToArray());
        }

        public event EventHandler HatchStyleChanged;

        public HatchStyle HatchStyle
        {
            get => SelectedItem == null ? HatchStyle.Horizontal : (HatchStyle)Enum.Parse(typeof(HatchStyle), (string)SelectedItem);
            set => SelectedItem = value.ToString();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            HatchStyleChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
