// Stand-in for DevExpress.XtraEditors.DateEdit: a date editor; its drop-down is a month calendar.
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class DateEdit : PopupBaseEdit
    {
        public DateEdit()
        {
            Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemDateEdit();
        }

        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;

        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override object NormalizeValue(object value)
        {
            value = base.NormalizeValue(value);
            var text = value as string;
            if (text != null)
            {
                DateTime parsed;
                return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out parsed) ? parsed : null;
            }
            return value;
        }

        protected override object ParseText(string text)
        {
            return string.IsNullOrEmpty(text) ? null : NormalizeValue(text) ?? EditValue;
        }

        protected override string FormatValue(object value)
        {
            return value is DateTime ? ((DateTime)value).ToString("d", CultureInfo.CurrentCulture) : base.FormatValue(value);
        }

        protected override void FillPopup(Form form)
        {
            var calendar = new MonthCalendar { Dock = DockStyle.Fill, MaxSelectionCount = 1 };
            calendar.DateSelected += delegate
            {
                EditValue = calendar.SelectionStart.Date;
                ClosePopup();
            };
            form.Controls.Add(calendar);
            form.Size = calendar.Size;
        }
    }
}
