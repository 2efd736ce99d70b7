// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Number editor (value is a decimal), kept within MinValue..MaxValue when they differ and to
    /// whole numbers unless IsFloatValue; Up/Down keys step the value by Increment.</summary>
    public class SpinEdit : ButtonEdit
    {
        /// <summary>The box shows the number the editor holds once the focus leaves it (typed text may be out of range).</summary>
        public SpinEdit()
        {
            TextBox.LostFocus += delegate { RefreshDisplay(); };
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemSpinEdit();
        }

        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;

        public event EventHandler ValueChanged;

        public decimal Value
        {
            get { return EditValue == null ? 0m : (decimal)EditValue; }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override object NormalizeValue(object value)
        {
            value = base.NormalizeValue(value);
            if (value == null)
                return null;
            decimal number;
            var text = value as string;
            if (text != null)
            {
                if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out number))
                    return null;
            }
            else
            {
                try
                {
                    number = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            if (!Properties.IsFloatValue)
                number = Math.Round(number);
            if (Properties.MinValue != Properties.MaxValue)
                number = Math.Min(Properties.MaxValue, Math.Max(Properties.MinValue, number));
            return number;
        }

        /// <summary>An emptied box gives null only where AllowNullInput allows it, else keeps its number.</summary>
        protected override object ParseText(string text)
        {
            return string.IsNullOrEmpty(text) && Properties.AllowNullInput == DevExpress.Utils.DefaultBoolean.True ? null : NormalizeValue(text) ?? EditValue;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (Properties.ReadOnly)
                return;
            if (e.KeyCode == Keys.Up)
                Value = Value + Properties.Increment;
            else if (e.KeyCode == Keys.Down)
                Value = Value - Properties.Increment;
        }
    }
}
