// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemDateEdit.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public DevExpress.Utils.DefaultBoolean CalendarTimeEditing { get; set; }
        public bool ShowToday { get; set; } = true;
        public DevExpress.Utils.FormatInfo DisplayFormat { get; } = new DevExpress.Utils.FormatInfo();
    }
}
