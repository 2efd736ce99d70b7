// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemDateEdit.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        /// <summary>The date shown as no date.</summary>
        public object NullDate { get; set; }

        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public DevExpress.Utils.DefaultBoolean CalendarTimeEditing { get; set; }
        public bool ShowToday { get; set; } = true;
        public DevExpress.Utils.FormatInfo DisplayFormat { get; } = new DevExpress.Utils.FormatInfo();
        public DevExpress.Utils.FormatInfo EditFormat { get; } = new DevExpress.Utils.FormatInfo();
        /// <summary>The latest date the editor takes (kept as a setting).</summary>
        public System.DateTime MinValue { get; set; } = System.DateTime.MinValue;
        public System.DateTime MaxValue { get; set; } = System.DateTime.MaxValue;
    }
}
