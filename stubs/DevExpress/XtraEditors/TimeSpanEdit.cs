// Stand-in for DevExpress.XtraEditors.TimeSpanEdit: an editor of a length of time (value is a TimeSpan), shown as
// [d.]hh:mm:ss.
using System;
using System.Globalization;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TimeSpanEdit : ButtonEdit
    {
        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemTimeSpanEdit();
        }

        public new RepositoryItemTimeSpanEdit Properties => (RepositoryItemTimeSpanEdit)base.Properties;

        public TimeSpan TimeSpan
        {
            get { return EditValue is TimeSpan ? (TimeSpan)EditValue : TimeSpan.Zero; }
            set { EditValue = value; }
        }

        protected override object NormalizeValue(object value)
        {
            value = base.NormalizeValue(value);
            var text = value as string;
            if (text != null)
            {
                TimeSpan parsed;
                return TimeSpan.TryParse(text, CultureInfo.CurrentCulture, out parsed) ? parsed : null;
            }
            return value;
        }

        protected override object ParseText(string text)
        {
            return string.IsNullOrEmpty(text) ? null : NormalizeValue(text) ?? EditValue;
        }

        protected override string GetDisplayText()
        {
            return EditValue is TimeSpan ? ((TimeSpan)EditValue).ToString("c", CultureInfo.InvariantCulture) : base.GetDisplayText();
        }
    }
}
