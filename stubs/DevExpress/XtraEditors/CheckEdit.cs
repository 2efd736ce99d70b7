// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
// CheckEdit: a check box editor. The value is true, false or (with
// AllowGrayed) null for the undefined state; the text is the caption.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : BaseEdit
    {
        /// <summary>In a layout control the editor takes the width its caption needs (kept as a setting).</summary>
        public bool AutoSizeInLayoutControl { get; set; }

        private bool refreshing;
        private readonly CheckBox box = new CheckBox();

        public CheckEdit()
        {
            Size = new System.Drawing.Size(75, 19);
            base.EditValue = false;
            box.CheckStateChanged += delegate
            {
                if (refreshing)
                    return;
                object value = box.CheckState == CheckState.Indeterminate ? null : box.CheckState == CheckState.Checked;
                SetEditValueCore(value);
            };
            Host(box);
            Properties.CaptionChanged = caption => RefreshDisplay();
            RefreshDisplay();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemCheckEdit();
        }

        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;

        public IStyleController StyleController { get; set; }

        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        public bool Checked
        {
            get { return EditValue is bool && (bool)EditValue; }
            set { EditValue = value; }
        }

        public CheckState CheckState
        {
            get
            {
                if (EditValue is bool)
                    return (bool)EditValue ? CheckState.Checked : CheckState.Unchecked;
                return Properties.AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
            }
            set { EditValue = value == CheckState.Indeterminate ? null : value == CheckState.Checked; }
        }

        public override string Text
        {
            get { return Properties.Caption ?? string.Empty; }
            set { Properties.Caption = value; }
        }

        protected override object NormalizeValue(object value)
        {
            value = base.NormalizeValue(value);
            if (value is string)
            {
                bool parsed;
                return bool.TryParse((string)value, out parsed) ? parsed : null;
            }
            if (value != null && !(value is bool))
            {
                try { return Convert.ToBoolean(value); }
                catch (Exception) { return null; }
            }
            return value;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
            {
                foreach (Control sibling in Parent.Controls)
                {
                    var other = sibling as CheckEdit;
                    if (other != null && other != this && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex && other.Checked)
                        other.Checked = false;
                }
            }
            CheckedChanged?.Invoke(this, EventArgs.Empty);
            CheckStateChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void RefreshDisplay()
        {
            refreshing = true;
            try
            {
                box.ThreeState = Properties.AllowGrayed;
                box.CheckState = CheckState;
                box.Text = Properties.Caption;
                box.AutoCheck = !Properties.ReadOnly;
            }
            finally
            {
                refreshing = false;
            }
        }
    }
}
