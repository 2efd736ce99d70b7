// Stand-in for DevExpress.XtraEditors.TimeEdit: a time-of-day editor (value is a DateTime).
using System;
using System.Globalization;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TimeEdit : ButtonEdit
    {
        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemTimeEdit();
        }

        public new RepositoryItemTimeEdit Properties => (RepositoryItemTimeEdit)base.Properties;

        public DateTime Time
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override object NormalizeValue(object value)
        {
            value = base.NormalizeValue(value);
            if (value is TimeSpan)
                return DateTime.MinValue + (TimeSpan)value;
            var text = value as string;
            if (text != null)
            {
                DateTime parsed;
                return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault, out parsed) ? parsed : null;
            }
            return value;
        }

        protected override object ParseText(string text)
        {
            return string.IsNullOrEmpty(text) ? null : NormalizeValue(text) ?? EditValue;
        }

        protected override string FormatValue(object value)
        {
            return value is DateTime ? ((DateTime)value).ToString("T", CultureInfo.CurrentCulture) : base.FormatValue(value);
        }
    }
}
