// Stand-in for DevExpress.XtraEditors.RadioGroup: one choice out of Properties.Items; the value is the chosen
// item's Value and the text its Description; the items are laid out in columns (ArrangeItems).
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class RadioGroup : BaseEdit
    {
        private bool refreshing;
        private readonly Panel panel = new Panel();

        public RadioGroup()
        {
            Size = new System.Drawing.Size(100, 96);
            Host(panel);
            panel.Layout += delegate { ArrangeItems(); };
            EditValueChanged += delegate { SelectedIndexChanged?.Invoke(this, System.EventArgs.Empty); };
        }

        public bool AutoSizeInLayoutControl { get; set; }
        public IStyleController StyleController { get; set; }

        /// <summary>Raised when the chosen item changes (with every change of the value).</summary>
        public event System.EventHandler SelectedIndexChanged;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemRadioGroup();
        }

        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;

        /// <summary>Index of the item holding the value; -1 when none does.</summary>
        public int SelectedIndex
        {
            get
            {
                for (int i = 0; i < Properties.Items.Count; i++)
                    if (Equals(Properties.Items[i].Value, EditValue))
                        return i;
                return -1;
            }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        protected override string GetDisplayText()
        {
            int index = SelectedIndex;
            return index < 0 ? string.Empty : Properties.Items[index].Description ?? string.Empty;
        }

        protected override void OnPropertiesChanged()
        {
            panel.Controls.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                var button = new RadioButton { Text = Properties.Items[i].Description };
                button.CheckedChanged += delegate
                {
                    if (!refreshing && button.Checked)
                        SelectedIndex = index;
                };
                panel.Controls.Add(button);
            }
            base.OnPropertiesChanged();
        }

        /// <summary>The least size a layout gives it: its width, and its rows of items (one with Columns 0) with its border.</summary>
        public override System.Drawing.Size CalcBestSize() => new System.Drawing.Size(Width, (Properties.Columns > 0 ? (Properties.Items.Count + Properties.Columns - 1) / Properties.Columns : 1) * (Font.Height + 1) + Height - panel.ClientSize.Height);

        /// <summary>
        /// Lays the items out in Properties.Columns columns; with Columns 0 in as many as the size asks: down a column as
        /// far as the height holds an item (at least one), then across. The columns share the width, the rows the height;
        /// an item is a line of text and a pixel high at least (Mono's RadioButton draws no text in less).
        /// </summary>
        private void ArrangeItems()
        {
            int count = panel.Controls.Count;
            if (count == 0)
                return;
            var size = panel.ClientSize;
            int itemHeight = Font.Height + 1;
            int rows = Properties.Columns > 0 ? (count + Properties.Columns - 1) / Properties.Columns : System.Math.Max(1, System.Math.Min(count, size.Height / itemHeight));
            int columns = (count + rows - 1) / rows;
            for (int i = 0; i < count; i++)
                panel.Controls[i].Bounds = new System.Drawing.Rectangle(i / rows * size.Width / columns, i % rows * size.Height / rows,
                    size.Width / columns, System.Math.Max(itemHeight, size.Height / rows));
        }

        protected override void RefreshDisplay()
        {
            refreshing = true;
            try
            {
                int selected = SelectedIndex;
                for (int i = 0; i < panel.Controls.Count; i++)
                {
                    var button = (RadioButton)panel.Controls[i];
                    button.Checked = i == selected;
                    button.AutoCheck = !Properties.ReadOnly;
                }
            }
            finally
            {
                refreshing = false;
            }
        }
    }
}
