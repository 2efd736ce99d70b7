// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemPopupBase: settings of a drop-down editor.
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public DefaultBoolean AllowDropDownWhenReadOnly { get; set; } = DefaultBoolean.Default;
    }
}
